using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Send Backward" command.
	/// </summary>
	public class EditDepthSinkCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Send &Backward"; }
		}
	}
}
