using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "1° Clockwise" command.
	/// </summary>
	public class FormatRotate1ClockwiseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "1° Clockwise"; }
		}
	}
}
