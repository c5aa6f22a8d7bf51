using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Capture Window" command.
	/// </summary>
	public class InsertCaptureWindowCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Capture Window"; }
		}
	}
}
