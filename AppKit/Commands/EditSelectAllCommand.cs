namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Select All" command.
	/// </summary>
	public class EditSelectAllCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Select &All"; }
		}
	}
}
