namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "New" command.
	/// </summary>
	public class FileNewCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&New..."; }
		}
	}
}
