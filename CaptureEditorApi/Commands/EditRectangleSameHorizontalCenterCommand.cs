using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Centers" command.
	/// </summary>
	public class EditRectangleSameHorizontalCenterCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Centers"; }
		}
	}
}
