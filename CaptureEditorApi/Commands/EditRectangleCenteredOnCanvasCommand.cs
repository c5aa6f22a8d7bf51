using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Center" command.
	/// </summary>
	public class EditRectangleCenteredOnCanvasCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Center"; }
		}
	}
}
