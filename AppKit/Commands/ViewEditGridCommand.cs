namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Edit Grid" command.
	/// </summary>
	public class ViewEditGridCommand : Command
	{
		public override string MenuTitle
		{
			get { return "E&dit Grid..."; }
		}
	}
}
