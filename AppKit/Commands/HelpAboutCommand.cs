namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "About" command.
	/// </summary>
	public class HelpAboutCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&About..."; }
		}
	}
}
