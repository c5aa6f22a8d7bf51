namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Copy" command.
	/// </summary>
	public class EditCopyCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Copy"; }
		}
	}
}
