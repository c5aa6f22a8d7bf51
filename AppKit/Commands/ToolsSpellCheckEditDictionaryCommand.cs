namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Edit Dictionary" command.
	/// </summary>
	public class ToolsSpellCheckEditDictionaryCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Edit &Dictionary..."; }
		}
	}
}
