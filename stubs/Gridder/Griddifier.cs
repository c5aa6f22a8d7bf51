// Stand-in for the layout grid of the capture editor (a subsystem not in the repository): it only
// draws its lines, every Spacing pixels.
using System.Drawing;

using TELTATRO.AppKit;

namespace TELTATRO
{
	public class Griddifier
	{
		#region Local Data
		private const int Spacing = 16;
		#endregion

		#region Public Functions
		/// <summary>
		/// Draws the grid's lines across the rectangle.
		/// </summary>
		public void Draw(DrawContext c, Rectangle r)
		{
			using (Pen pen = new Pen(Color.FromArgb(128, Color.SteelBlue)))
			{
				for (int x = r.Left; x < r.Right; x += Spacing)
					c.Graphics.DrawLine(pen, x, r.Top, x, r.Bottom - 1);
				for (int y = r.Top; y < r.Bottom; y += Spacing)
					c.Graphics.DrawLine(pen, r.Left, y, r.Right - 1, y);
			}
		}
		#endregion
	}
}
