using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Save Targets" command.
	/// </summary>
	public class FileSaveTargetsCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Save Tar&gets..."; }
		}
	}
}
