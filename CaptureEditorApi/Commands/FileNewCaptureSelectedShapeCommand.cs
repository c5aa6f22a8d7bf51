using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Selected Shape" command.
	/// </summary>
	public class FileNewCaptureSelectedShapeCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Selected S&hape"; }
		}
	}
}
