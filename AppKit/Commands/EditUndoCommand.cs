namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Undo" command.
	/// </summary>
	public class EditUndoCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Undo"; }
		}
	}
}
