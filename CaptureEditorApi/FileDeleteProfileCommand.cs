using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// Sends the open profile to the Recycle Bin.
	/// </summary>
	[FileCommandGroup]
	public class FileDeleteProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Delete Profile"; }
		}

		public override string ToolTipText
		{
			get { return "Send this profile to the Recycle Bin"; }
		}
	}
}
