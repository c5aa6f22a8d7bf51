namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Options" command.
	/// </summary>
	public class ToolsOptionsCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Options..."; }
		}
	}
}
