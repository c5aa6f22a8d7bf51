namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Print" command.
	/// </summary>
	public class FilePrintCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Print..."; }
		}
	}
}
