/*
 * Draws a preview of the gradient being edited, using the brush the editor's GradientFile creates.
 * It repaints whenever the UI updates or another page sets a value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// Paints the edited gradient; repainted after each change.
	/// </summary>
	public class GradientPreviewDialogPage : Dialog
	{
		public GradientPreviewDialogPage()
		{
			Text = S.Get(27, "Preview");
			ClientSize = new Size(300, 100);
			// ResizeRedraw repaints the whole page on resize, and double buffering avoids flicker
			// while the gradient is redrawn.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);
			Invalidate();
		}

		/// <summary>
		/// A value set on another page: the gradient is painted anew.
		/// </summary>
		protected override void OnSetPath(PropertyPath path, object val)
		{
			base.OnSetPath(path, val);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			GradientEditor editor = FindCallerEditor() as GradientEditor;
			// Without a calling GradientEditor or a loaded file, the page stays blank.
			if (editor == null || editor.GradientFile == null)
				return;
			using (GraphicsPath path = new GraphicsPath())
			{
				// A 10-pixel margin on every side; the default 300 by 100 client area gives a 280
				// by 80 rectangle.
				path.AddRectangle(new Rectangle(10, 10, ClientSize.Width - 20, ClientSize.Height - 20));
				using (Brush brush = editor.GradientFile.CreateBrush(new ShapePaintEventArgs(new DrawContext(e.Graphics)), path))
				{
					// When the file gives no brush, nothing is filled.
					if (brush != null)
						e.Graphics.FillPath(brush, path);
				}
			}
		}
	}
}
