namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Spell Check" command.
	/// </summary>
	public class ToolsSpellCheckPaneCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Spell Check"; }
		}
	}
}
