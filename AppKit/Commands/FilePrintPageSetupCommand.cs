namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Page Setup" command.
	/// </summary>
	public class FilePrintPageSetupCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Page Set&up..."; }
		}
	}
}
