using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Save Print Format" command.
	/// </summary>
	public class FileSavePrintFormatCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Save Print Format..."; }
		}
	}
}
