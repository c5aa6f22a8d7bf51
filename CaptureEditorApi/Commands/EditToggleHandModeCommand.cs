using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Hand" command.
	/// </summary>
	public class EditToggleHandModeCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Hand"; }
		}
	}
}
