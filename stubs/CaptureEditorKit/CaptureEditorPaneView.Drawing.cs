// Stand-in for the capture editor's view (TELTATRO.CaptureEditorKit): the view as a drawing (the
// capture's image, or the blank area of a profile's shapes).
using System.Drawing;

using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	public partial class CaptureEditorPaneView
	{
		#region IDrawContextRenderable Members
		public Size DrawingSize
		{
			get { return mCaptureEditor.Image != null && mBlankSize.IsEmpty ? mCaptureEditor.Image.Size : mBlankSize; }
		}

		public void DrawInto(DrawContext c)
		{
			Image image = mCaptureEditor.Image;
			if (image != null && mBlankSize.IsEmpty)
				c.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
			else
				c.Graphics.FillRectangle(Brushes.White, new Rectangle(Point.Empty, mBlankSize));
		}
		#endregion
	}
}
