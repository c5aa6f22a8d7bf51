namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Report a Bug" command.
	/// </summary>
	public class DebugReportBugCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Report a &Bug..."; }
		}
	}
}
