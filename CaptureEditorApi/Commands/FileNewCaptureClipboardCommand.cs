using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Clipboard" command.
	/// </summary>
	public class FileNewCaptureClipboardCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Clip&board"; }
		}
	}
}
