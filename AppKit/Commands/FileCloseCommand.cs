namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Close" command.
	/// </summary>
	public class FileCloseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Close"; }
		}
	}
}
