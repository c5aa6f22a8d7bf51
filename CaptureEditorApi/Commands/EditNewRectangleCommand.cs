using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Rectangle" command.
	/// </summary>
	public class EditNewRectangleCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Rectangle"; }
		}
	}
}
