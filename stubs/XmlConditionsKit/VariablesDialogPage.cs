// Stand-in for the Variables page of TELTATRO.XmlConditionsKit (a kit not in the repository): an empty
// page with its tab title.
using TELTATRO.AppKit;

namespace TELTATRO.XmlConditionsKit
{
	public class VariablesDialogPage : Dialog
	{
		public VariablesDialogPage()
		{
			Text = "Variables";
		}
	}
}
