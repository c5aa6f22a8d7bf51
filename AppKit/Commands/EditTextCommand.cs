namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Edit Text" command.
	/// </summary>
	public class EditTextCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Edit Te&xt"; }
		}
	}
}
