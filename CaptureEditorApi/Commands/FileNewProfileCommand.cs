using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "New Profile" command.
	/// </summary>
	public class FileNewProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "New Profile..."; }
		}
	}
}
