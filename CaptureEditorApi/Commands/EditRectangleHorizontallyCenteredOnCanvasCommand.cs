/*
 * Supplies only a menu title; the ampersand makes H the access key.
 */
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Horizontally" command.
	/// </summary>
	public class EditRectangleHorizontallyCenteredOnCanvasCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Horizontally"; }
		}
	}
}
