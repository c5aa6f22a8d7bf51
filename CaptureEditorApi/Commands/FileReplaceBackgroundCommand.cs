using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Replace Background" command.
	/// </summary>
	public class FileReplaceBackgroundCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Replace &Background..."; }
		}
	}
}
