namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Start Page" command.
	/// </summary>
	public class ViewOpenStartPageCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Start Page"; }
		}
	}
}
