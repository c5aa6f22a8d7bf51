namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Save As" command.
	/// </summary>
	public class FileSaveAsCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Save &As..."; }
		}
	}
}
