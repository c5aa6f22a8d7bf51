namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Recent Files" command.
	/// </summary>
	public class MenuRecentFilesCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Recent &Files"; }
		}
	}
}
