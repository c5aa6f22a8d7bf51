using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Size" command.
	/// </summary>
	public class EditRectangleSameSizeCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Size"; }
		}
	}
}
