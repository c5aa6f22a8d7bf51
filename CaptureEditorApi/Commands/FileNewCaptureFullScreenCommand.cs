using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Full Screen" command.
	/// </summary>
	public class FileNewCaptureFullScreenCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Full Screen"; }
		}
	}
}
