using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Reset" command.
	/// </summary>
	public class FormatRotateResetCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Reset"; }
		}
	}
}
