namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Open" command.
	/// </summary>
	public class FileOpenCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Open..."; }
		}
	}
}
