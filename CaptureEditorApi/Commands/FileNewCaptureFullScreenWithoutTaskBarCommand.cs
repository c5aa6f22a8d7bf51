using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Full Screen without Task Bar" command.
	/// </summary>
	public class FileNewCaptureFullScreenWithoutTaskBarCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Full Screen &without Task Bar"; }
		}
	}
}
