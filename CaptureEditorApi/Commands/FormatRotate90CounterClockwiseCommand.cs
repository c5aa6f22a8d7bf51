/*
 * Supplies only a menu title; everything else comes from the Command base class.
 */
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "90° Counterclockwise" command.
	/// </summary>
	public class FormatRotate90CounterClockwiseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "90° Counterclockwise"; }
		}
	}
}
