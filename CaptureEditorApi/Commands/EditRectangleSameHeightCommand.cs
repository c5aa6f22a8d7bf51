using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Height" command.
	/// </summary>
	public class EditRectangleSameHeightCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Height"; }
		}
	}
}
