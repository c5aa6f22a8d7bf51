// Stand-in for the renderer of TELTATRO.MoviePlayerKit (draws a capture's shapes into a bitmap):
// the bitmap is the background image alone, or the source file's image when the shape has none
// (an HD Photo file's through the .NET 3 bridge, 012).
using System;
using System.Drawing;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.MoviePlayerKit
{
	public class BitmapPainter : IDisposable
	{
		#region Local Data
		private readonly IUrl mSource;
		private readonly ImageShape mBackground;
		#endregion

		#region Constructors
		public BitmapPainter(DrawContext drawContext, IUrl source, IUrl target, ImageShape background)
		{
			mSource = source;
			mBackground = background;
		}
		#endregion

		#region Public Functions
		public Bitmap CreateBitmap()
		{
			if (mBackground.Image != null)
				return new Bitmap(mBackground.Image);
			if (mSource.HasExtensionIn("hdp;wdp"))
				return new Bitmap(Net3BridgeClient.Bridge.LoadImage(mSource));
			using (Image image = Image.FromFile(mSource.ToFileSystemPath()))
				return new Bitmap(image);
		}

		public void Dispose()
		{
		}
		#endregion
	}
}
