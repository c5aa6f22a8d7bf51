/*
 * Wraps one gradient read from an XML node, exposing its name and comment attributes and rendering
 * it into bitmaps. GetPreview caches a single 100x50 preview and redraws it through Draw only when
 * the requested shape differs from the last one. Clear and Dispose release that cached bitmap.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

using TELTATRO.AppKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.GradientEditorKit
{
	public class PaletteFileEntry: IDisposable
	{
		private GradientFile mGradient = null;
		private Bitmap mPreview = null;
		private PreviewShapeType mLastPreviewShape = PreviewShapeType.Square;

		private bool mDisposed = false;

		public GradientFile Gradient {
			get { return mGradient; }
		}
		public string Comment
		{
			get { return mGradient.GetSourceAttribute("GradientMetaComment", ""); }
		}
		public string Name
		{
			get { return mGradient.GetSourceAttribute("GradientMetaName", ""); }
		}
		public Bitmap Preview
		{
			get { return mPreview; }
		}

		public PaletteFileEntry(XmlNode node)
		{
			mGradient = new GradientFile(node);
		}

		public void Clear()
		{
			if (mPreview != null) {
				mPreview.Dispose();
				mPreview = null;
			}
		}
		public void Draw(Bitmap bm, PreviewShapeType ptype)
		{
			using (Graphics gr = Graphics.FromImage(bm)) {
				using (GraphicsPath path = new GraphicsPath()) {
					Rectangle rc = new Rectangle(0, 0, bm.Width, bm.Height);
					// Square fills the whole bitmap; any other shape value gets an ellipse
					// inscribed in the same bounds.
					if (ptype == PreviewShapeType.Square) {
						path.AddRectangle(rc);
					} else {
						path.AddEllipse(rc);
					}
					DrawContext dc = new DrawContext(gr);
					ShapePaintEventArgs e = new ShapePaintEventArgs(dc);
					using (Brush brush = mGradient.CreateBrush(e, path)) {
						// A null brush leaves the bitmap unchanged.
						if (brush != null) {
							gr.FillPath(brush, path);
						}
					}
				}
			}
		}
		public Bitmap GetPreview(PreviewShapeType ptype)
		{
			// The entry owns the cached bitmap, so callers should not dispose what is returned.
			if (mPreview != null && mLastPreviewShape == ptype) {
				return mPreview;
			}
			// Disposing the old preview makes any bitmap handed out by an earlier call unusable.
			if (mPreview != null) {
				mPreview.Dispose();
			}
			mPreview = new Bitmap(100, 50);
			mLastPreviewShape = ptype;
			this.Draw(mPreview, ptype);
			return mPreview;
		}

		#region IDisposable Members

		private void Dispose(bool disposing)
		{
			// Repeated Dispose calls do nothing.
			if (mDisposed) {
				return;
			}
			mDisposed = true;
			if (disposing) {
				Clear();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
