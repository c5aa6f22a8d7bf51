using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Middles" command.
	/// </summary>
	public class EditRectangleSameVerticalCenterCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Middles"; }
		}
	}
}
