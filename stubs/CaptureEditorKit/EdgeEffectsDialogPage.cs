// Stand-in for the Edge Effects page of the capture editor's shape properties (TELTATRO.CaptureEditorKit):
// an empty page with its tab title.
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	public class EdgeEffectsDialogPage : Dialog
	{
		public EdgeEffectsDialogPage()
		{
			Text = "Edge Effects";
		}
	}
}
