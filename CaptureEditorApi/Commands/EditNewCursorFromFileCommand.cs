using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Cursor from File" command.
	/// </summary>
	public class EditNewCursorFromFileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Cursor from File..."; }
		}
	}
}
