using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Window" command.
	/// </summary>
	public class FileNewCaptureWindowCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Window"; }
		}
	}
}
