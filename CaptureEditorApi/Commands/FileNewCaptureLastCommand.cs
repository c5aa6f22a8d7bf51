using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Last Capture" command.
	/// </summary>
	public class FileNewCaptureLastCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Last Capture"; }
		}
	}
}
