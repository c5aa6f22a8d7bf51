namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Paste" command.
	/// </summary>
	public class EditPasteCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Paste"; }
		}
	}
}
