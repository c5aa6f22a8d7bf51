using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Text" command.
	/// </summary>
	public class EditNewRectangleTextCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Text"; }
		}
	}
}
