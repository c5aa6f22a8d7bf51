// Stand-in for the image shape of TELTATRO.MoviePlayerKit (the picture a capture is drawn on): it
// holds the image embedded in its node as base64 and saves bitmaps by the file's extension (HD
// Photo through the .NET 3 bridge, 012).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.MoviePlayerKit
{
	public class ImageShape : Shape, IDisposable
	{
		#region Local Data
		private Image mImage;
		#endregion

		#region Constructors
		public ImageShape(XmlNode xmlSource)
			: base(xmlSource)
		{
		}
		#endregion

		#region Properties
		public bool IsBackground { get; set; }

		/// <summary>
		/// The embedded image after Init; null when the node holds none.
		/// </summary>
		public Image Image
		{
			get { return mImage; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Reads the image from the node's base64 text.
		/// </summary>
		public void Init()
		{
			string text = XmlSource.InnerText.Trim();
			if (text.Length > 0)
				using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(text)))
				using (Image image = Image.FromStream(stream))
					mImage = new Bitmap(image);
		}

		/// <summary>
		/// Saves the bitmap in the format its extension names (png for any other); HD Photo is
		/// converted from a temporary png by the .NET 3 bridge.
		/// </summary>
		public void SaveBitmap(Bitmap bitmap, IUrl url, object options)
		{
			if (url.HasExtensionIn("hdp;wdp"))
			{
				Url png = Url.GenerateTemporary("png");
				bitmap.Save(png.ToFileSystemPath(), ImageFormat.Png);
				try
				{
					Net3BridgeClient.Bridge.Convert(png, url, options as PropertyBag);
				}
				finally
				{
					FileSystem.Shared.TryDeleteFile(png);
				}
				return;
			}
			bitmap.Save(url.ToFileSystemPath(), GetImageFormat(url.Extension));
		}

		/// <summary>
		/// The format a file of the extension is written in: png for any it does not name.
		/// </summary>
		public static ImageFormat GetImageFormat(string extension)
		{
			switch ((extension ?? "").ToLowerInvariant())
			{
				case "jpg":
				case "jpeg":
					return ImageFormat.Jpeg;
				case "bmp":
					return ImageFormat.Bmp;
				case "gif":
					return ImageFormat.Gif;
				case "tif":
				case "tiff":
					return ImageFormat.Tiff;
				default:
					return ImageFormat.Png;
			}
		}

		public void Dispose()
		{
			if (mImage != null)
				mImage.Dispose();
			mImage = null;
		}
		#endregion
	}
}
