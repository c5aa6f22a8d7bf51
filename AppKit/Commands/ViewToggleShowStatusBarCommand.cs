namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Status Bar" command.
	/// </summary>
	public class ViewToggleShowStatusBarCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Status &Bar"; }
		}
	}
}
