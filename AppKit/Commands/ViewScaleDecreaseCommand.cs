namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Zoom Out" command.
	/// </summary>
	public class ViewScaleDecreaseCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Zoom &Out"; }
		}
	}
}
