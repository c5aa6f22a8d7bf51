namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Recent File" command.
	/// </summary>
	public class FileOpenRecentFileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Recent File"; }
		}
	}
}
