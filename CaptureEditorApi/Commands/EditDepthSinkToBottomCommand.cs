using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Send to Back" command.
	/// </summary>
	public class EditDepthSinkToBottomCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Send to Bac&k"; }
		}
	}
}
