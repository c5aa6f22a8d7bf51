namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Save All" command.
	/// </summary>
	public class FileSaveAllCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Save A&ll"; }
		}
	}
}
