using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Capture" command.
	/// </summary>
	public class MenuCaptureCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Capture"; }
		}
	}
}
