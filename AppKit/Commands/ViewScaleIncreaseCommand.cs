namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Zoom In" command.
	/// </summary>
	public class ViewScaleIncreaseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Zoom &In"; }
		}
	}
}
