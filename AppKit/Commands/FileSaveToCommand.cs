namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Save To" command.
	/// </summary>
	public class FileSaveToCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Save &To..."; }
		}
	}
}
