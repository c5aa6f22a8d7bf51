using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The splitter Dialog.WrapInVerticalSplitter and WrapInHorizontalSplitter put two controls in.
	/// </summary>
	public class CustomSplitContainer : SplitContainer
	{
	}
}
