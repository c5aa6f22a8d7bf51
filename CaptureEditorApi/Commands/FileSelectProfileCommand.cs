using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Profile" command: chooses the current capture profile from a drop-down list.
	/// </summary>
	public class FileSelectProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Profile"; }
		}

		public override CommandControlType PrimaryControlType
		{
			get { return CommandControlType.Dropdown; }
		}
	}
}
