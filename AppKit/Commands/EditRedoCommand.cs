namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Redo" command.
	/// </summary>
	public class EditRedoCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Redo"; }
		}
	}
}
