using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "45° Clockwise" command.
	/// </summary>
	public class FormatRotate45ClockwiseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "45° Clockwise"; }
		}
	}
}
