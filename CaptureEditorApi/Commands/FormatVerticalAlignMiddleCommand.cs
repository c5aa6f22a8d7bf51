using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Align Middle" command.
	/// </summary>
	public class FormatVerticalAlignMiddleCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Align Middle"; }
		}
	}
}
