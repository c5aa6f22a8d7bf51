using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// Makes a new profile as a copy of the open one.
	/// </summary>
	[FileCommandGroup]
	public class FileNewFromExistingProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "New Profile from Existing..."; }
		}

		public override string ToolTipText
		{
			get { return "Create a new profile as a copy of this one"; }
		}
	}
}
