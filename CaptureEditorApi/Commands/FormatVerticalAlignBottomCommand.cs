using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Align Bottom" command.
	/// </summary>
	public class FormatVerticalAlignBottomCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Align Bottom"; }
		}
	}
}
