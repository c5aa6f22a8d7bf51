using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Active Window without Frame" command.
	/// </summary>
	public class FileNewCaptureActiveWindowWithoutFrameCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Active Window without &Frame"; }
		}
	}
}
