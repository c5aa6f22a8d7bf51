using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Width" command.
	/// </summary>
	public class EditRectangleSameWidthCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Width"; }
		}
	}
}
