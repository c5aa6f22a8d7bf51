using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Application" command.
	/// </summary>
	public class FileNewCaptureApplicationCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Application"; }
		}
	}
}
