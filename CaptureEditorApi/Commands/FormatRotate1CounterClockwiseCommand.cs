/*
 * Supplies only a menu title; everything else comes from the Command base class.
 */
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "1° Counterclockwise" command.
	/// </summary>
	public class FormatRotate1CounterClockwiseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "1° Counterclockwise"; }
		}
	}
}
