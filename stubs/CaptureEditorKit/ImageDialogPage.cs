// Stand-in for the Image page of the capture editor's shape properties (TELTATRO.CaptureEditorKit):
// an empty page with its tab title.
using System.Drawing;

using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	public class ImageDialogPage : Dialog
	{
		public ImageDialogPage()
		{
			Text = "Image";
		}

		/// <summary>
		/// The picture the effects would be previewed on.
		/// </summary>
		public Image SourceImage { get; set; }
	}
}
