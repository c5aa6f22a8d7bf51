using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Blur" command.
	/// </summary>
	public class EditNewRectangleBlurredCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Blur"; }
		}
	}
}
