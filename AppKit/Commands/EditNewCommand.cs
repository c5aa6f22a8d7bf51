namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "New" command.
	/// </summary>
	public class EditNewCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&New"; }
		}
	}
}
