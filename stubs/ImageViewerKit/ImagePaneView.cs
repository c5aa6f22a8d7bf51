// Stand-in for the image viewer pane of TELTATRO.ImageViewerKit: it shows an image file scaled to
// fit, read into memory so the file stays free to be copied or deleted. An HD Photo file is shown
// by the viewer of the .NET 3 bridge (012) where WPF is there, and not at all where it is not.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TELTATRO.AppKit;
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
			for (int i = Controls.Count - 1; i >= 0; i--)
				Controls[i].Dispose();
			if (url != null && url.DoesFileExist() && url.HasExtensionIn("hdp;wdp"))
			{
				if (Net3BridgeClient.Bridge != null)
					Controls.Add(Net3BridgeClient.Bridge.LoadViewer(url));
			}
			else if (url != null && url.DoesFileExist())
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(url.ToFileSystemPath())))
				using (Image image = Image.FromStream(stream))
					Image = new Bitmap(image);
		}
	}
}
