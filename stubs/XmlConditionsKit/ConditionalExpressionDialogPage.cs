// Stand-in for the conditional expression page of TELTATRO.XmlConditionsKit (a kit not in the
// repository): an empty page with its tab title, for the node it would edit.
using TELTATRO.AppKit;

namespace TELTATRO.XmlConditionsKit
{
	public class ConditionalExpressionDialogPage : Dialog
	{
		public ConditionalExpressionDialogPage(string nodeName)
		{
			Text = "Conditional Expression";
		}
	}
}
