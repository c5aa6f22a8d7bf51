using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Delete Point" command.
	/// </summary>
	public class EditDeletePointCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Delete Point"; }
		}
	}
}
