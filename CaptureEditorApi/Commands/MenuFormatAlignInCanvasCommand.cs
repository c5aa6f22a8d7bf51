using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Align in Canvas" command.
	/// </summary>
	public class MenuFormatAlignInCanvasCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Align in &Canvas"; }
		}
	}
}
