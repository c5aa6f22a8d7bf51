using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Delayed Capture" command.
	/// </summary>
	public class ViewToggleDelayedCaptureCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Delayed Capture"; }
		}
	}
}
