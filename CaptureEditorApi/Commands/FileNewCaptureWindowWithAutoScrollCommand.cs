using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Window with Auto-Scroll" command.
	/// </summary>
	public class FileNewCaptureWindowWithAutoScrollCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Window with Auto-&Scroll"; }
		}
	}
}
