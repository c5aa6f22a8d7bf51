namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Underline" command.
	/// </summary>
	public class FormatTextUnderlineCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Underline"; }
		}
	}
}
