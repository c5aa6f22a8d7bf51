namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Rename" command.
	/// </summary>
	public class EditRenameCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Re&name"; }
		}
	}
}
