// Stand-in for the image viewer pane of TELTATRO.ImageViewerKit: it shows an image file scaled to
// fit, read into memory so the file stays free to be copied or deleted.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.ImageViewerKit
{
	public class ImagePaneView : PictureBox
	{
		public ImagePaneView()
		{
			SizeMode = PictureBoxSizeMode.Zoom;
		}

		/// <summary>
		/// Shows the image of the file; null (or a file that is not there) shows none.
		/// </summary>
		public void Open(IUrl url)
		{
			Image old = Image;
			Image = null;
			if (old != null)
				old.Dispose();
			if (url != null && url.DoesFileExist())
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(url.ToFileSystemPath())))
				using (Image image = Image.FromStream(stream))
					Image = new Bitmap(image);
		}
	}
}
