namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Rename" command.
	/// </summary>
	public class FileRenameCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Rename..."; }
		}
	}
}
