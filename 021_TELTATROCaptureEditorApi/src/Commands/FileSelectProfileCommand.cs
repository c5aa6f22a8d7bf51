using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Profile" command.
	/// </summary>
	public class FileSelectProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Profile"; }
		}
	}
}
