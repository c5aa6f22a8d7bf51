using System.Drawing;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Loads the images that ship beside the program.
	/// </summary>
	public class ExternalImageManager
	{
		#region Local Data
		private static ExternalImageManager smShared = new ExternalImageManager();
		#endregion

		#region Properties
		public static ExternalImageManager Shared
		{
			get { return smShared; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The image in the file, or null when there is none.
		/// </summary>
		public Image GetImage(IUrl url)
		{
			if (url == null || !url.DoesFileExist())
				return null;
			string path = url.ToFileSystemPath();
			if (path.EndsWith(".ico", System.StringComparison.OrdinalIgnoreCase))
				using (Icon icon = new Icon(path))
					return icon.ToBitmap();
			return Image.FromFile(path);
		}
		#endregion
	}
}
