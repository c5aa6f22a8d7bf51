using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Active Window" command.
	/// </summary>
	public class FileNewCaptureActiveWindowCommand : Command
	{
		public override string MenuTitle
		{
			get { return "A&ctive Window"; }
		}
	}
}
