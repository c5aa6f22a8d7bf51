using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Select" command.
	/// </summary>
	public class EditSelectModeCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Select"; }
		}
	}
}
