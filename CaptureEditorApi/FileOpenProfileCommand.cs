using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// Chooses the profile the profile editor shows, from a drop-down list.
	/// </summary>
	[FileCommandGroup]
	public class FileOpenProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Open Profile"; }
		}

		public override string ToolTipText
		{
			get { return "Open a capture profile"; }
		}

		public override CommandControlType PrimaryControlType
		{
			get { return CommandControlType.Dropdown; }
		}
	}
}
