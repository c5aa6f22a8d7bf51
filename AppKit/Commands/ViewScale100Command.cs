namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Zoom 100%" command.
	/// </summary>
	public class ViewScale100Command : Command
	{
		public override string MenuTitle
		{
			get { return "Zoom &100%"; }
		}
	}
}
