/*
 * Supplies only a menu title; everything else comes from the Command base class.
 */
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "45° Counterclockwise" command.
	/// </summary>
	public class FormatRotate45CounterClockwiseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "45° Counterclockwise"; }
		}
	}
}
