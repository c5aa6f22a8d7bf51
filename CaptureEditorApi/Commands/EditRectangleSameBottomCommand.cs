using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Bottoms" command.
	/// </summary>
	public class EditRectangleSameBottomCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Bottoms"; }
		}
	}
}
