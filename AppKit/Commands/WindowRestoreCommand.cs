namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Restore Window" command.
	/// </summary>
	public class WindowRestoreCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Restore Window"; }
		}
	}
}
