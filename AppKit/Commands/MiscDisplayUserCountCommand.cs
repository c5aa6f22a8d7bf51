namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Users" command.
	/// </summary>
	public class MiscDisplayUserCountCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Users"; }
		}
	}
}
