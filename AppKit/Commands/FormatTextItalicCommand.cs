namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Italic" command.
	/// </summary>
	public class FormatTextItalicCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Italic"; }
		}
	}
}
