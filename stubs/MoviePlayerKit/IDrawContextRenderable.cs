// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: something that draws itself into a
// DrawContext.
using System.Drawing;

using TELTATRO.AppKit;

namespace TELTATRO.MoviePlayerKit
{
	public interface IDrawContextRenderable
	{
		/// <summary>
		/// The size of the drawing, in pixels.
		/// </summary>
		Size DrawingSize { get; }

		/// <summary>
		/// Draws into the context from its top left corner, reporting hyperlinks through it.
		/// </summary>
		void DrawInto(DrawContext c);
	}
}
