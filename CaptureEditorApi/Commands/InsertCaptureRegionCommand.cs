using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Capture Region" command.
	/// </summary>
	public class InsertCaptureRegionCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Capture Region"; }
		}
	}
}
