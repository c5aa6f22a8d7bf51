namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Bold" command.
	/// </summary>
	public class FormatTextBoldCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Bold"; }
		}
	}
}
