using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Bubble" command.
	/// </summary>
	public class EditNewBubbleCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Bubble"; }
		}
	}
}
