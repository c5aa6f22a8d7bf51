namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Open" command.
	/// </summary>
	public class ViewOpenSelectionCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Open"; }
		}
	}
}
