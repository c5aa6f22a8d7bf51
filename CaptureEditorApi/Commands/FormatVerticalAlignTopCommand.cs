using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Align Top" command.
	/// </summary>
	public class FormatVerticalAlignTopCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Align Top"; }
		}
	}
}
