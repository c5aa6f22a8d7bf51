// Stand-in for the Shadow page of the capture editor's shape properties (TELTATRO.CaptureEditorKit):
// an empty page with its tab title.
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	public class ShadowDialogPage : Dialog
	{
		public ShadowDialogPage()
		{
			Text = "Shadow";
		}
	}
}
