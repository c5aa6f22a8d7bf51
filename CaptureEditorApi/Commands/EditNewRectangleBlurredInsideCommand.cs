using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Blur Inside" command.
	/// </summary>
	public class EditNewRectangleBlurredInsideCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Blur Inside"; }
		}
	}
}
