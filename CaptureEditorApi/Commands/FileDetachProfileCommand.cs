using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Detach Profile" command.
	/// </summary>
	public class FileDetachProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Detach Profile"; }
		}
	}
}
