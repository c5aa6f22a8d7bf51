using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Run Capture Dialog" command.
	/// </summary>
	public class FileRunCaptureDialogCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Run Capture Dialog..."; }
		}
	}
}
