using System.Drawing;
using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The surface something is drawn on.
	/// </summary>
	public class DrawContext
	{
		#region Local Data
		private readonly Graphics mGraphics;
		#endregion

		#region Constructors
		public DrawContext(Graphics graphics)
		{
			mGraphics = graphics;
		}

		public DrawContext(PaintEventArgs e)
			: this(e.Graphics)
		{
		}
		#endregion

		#region Properties
		public Graphics Graphics
		{
			get { return mGraphics; }
		}

		/// <summary>
		/// True when drawing for print or export rather than for the screen.
		/// </summary>
		public bool Printing { get; set; }
		#endregion

		#region Events
		/// <summary>
		/// Raised by a renderer for each hyperlink it draws, with the link's area.
		/// </summary>
		public event AddHyperlinkEventHandler OnAddHyperlink;
		#endregion

		#region Public Functions
		/// <summary>
		/// Reports a hyperlink over the polygon to whoever listens (an exporter making an image map).
		/// </summary>
		public void AddHyperlink(PointF[] polygon, IUrl target)
		{
			if (OnAddHyperlink != null)
				OnAddHyperlink(polygon, target);
		}
		#endregion
	}
}
