namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Enable Grid" command.
	/// </summary>
	public class ViewEnableGridCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Enable Grid"; }
		}
	}
}
