using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Rights" command.
	/// </summary>
	public class EditRectangleSameRightCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Rights"; }
		}
	}
}
