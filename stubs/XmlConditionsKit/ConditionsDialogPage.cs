// Stand-in for the Conditions page of TELTATRO.XmlConditionsKit (a kit not in the repository): an empty
// page with its tab title.
using TELTATRO.AppKit;

namespace TELTATRO.XmlConditionsKit
{
	public class ConditionsDialogPage : Dialog
	{
		public ConditionsDialogPage()
		{
			Text = "Conditions";
		}
	}
}
