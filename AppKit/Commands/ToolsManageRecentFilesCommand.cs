namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Manage Recent Files" command.
	/// </summary>
	public class ToolsManageRecentFilesCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Manage Recent Files..."; }
		}
	}
}
