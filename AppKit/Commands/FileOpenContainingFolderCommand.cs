namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Open Containing Folder" command.
	/// </summary>
	public class FileOpenContainingFolderCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Open Containing &Folder"; }
		}
	}
}
