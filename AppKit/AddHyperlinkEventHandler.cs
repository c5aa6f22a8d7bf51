using System.Drawing;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A hyperlink drawn over the polygon (see DrawContext.OnAddHyperlink).
	/// </summary>
	public delegate void AddHyperlinkEventHandler(PointF[] polygon, IUrl target);
}
