using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Restore Last Capture" command.
	/// </summary>
	public class FileNewCaptureRestoreLastCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Restore Las&t Capture"; }
		}
	}
}
