using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Zoom" command.
	/// </summary>
	public class EditNewRectangleZoomedCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Zoom"; }
		}
	}
}
