/*
 * Gives this command its menu title; all other behavior comes from the Command base class.
 */
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Vertically" command.
	/// </summary>
	public class EditRectangleVerticallyCenteredOnCanvasCommand : Command
	{
		public override string MenuTitle
		{
			// The ampersand marks V as the title's keyboard access key.
			get { return "&Vertically"; }
		}
	}
}
