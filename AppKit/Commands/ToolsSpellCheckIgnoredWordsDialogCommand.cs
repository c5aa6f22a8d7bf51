namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Ignored Words" command.
	/// </summary>
	public class ToolsSpellCheckIgnoredWordsDialogCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Ignored Words..."; }
		}
	}
}
