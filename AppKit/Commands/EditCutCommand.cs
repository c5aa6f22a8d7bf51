namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Cut" command.
	/// </summary>
	public class EditCutCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Cu&t"; }
		}
	}
}
