using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Lefts" command.
	/// </summary>
	public class EditRectangleSameLeftCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Lefts"; }
		}
	}
}
