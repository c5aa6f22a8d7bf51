using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "90° Clockwise" command.
	/// </summary>
	public class FormatRotate90ClockwiseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "90° Clockwise"; }
		}
	}
}
