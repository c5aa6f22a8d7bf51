namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Back Color" command.
	/// </summary>
	public class FormatBackColorCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Back Color..."; }
		}
	}
}
