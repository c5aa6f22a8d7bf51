namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Delete" command.
	/// </summary>
	public class EditDeleteCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Delete"; }
		}
	}
}
