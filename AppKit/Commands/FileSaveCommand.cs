namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Save" command.
	/// </summary>
	public class FileSaveCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Save"; }
		}
	}
}
