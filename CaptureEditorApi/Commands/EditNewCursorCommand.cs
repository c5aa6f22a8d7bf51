using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Cursor" command.
	/// </summary>
	public class EditNewCursorCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Cursor"; }
		}
	}
}
