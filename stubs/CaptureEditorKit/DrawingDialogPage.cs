// Stand-in for the Drawing page of the capture editor's shape properties (TELTATRO.CaptureEditorKit):
// an empty page with its tab title.
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	public class DrawingDialogPage : Dialog
	{
		public DrawingDialogPage()
		{
			Text = "Drawing";
		}
	}
}
