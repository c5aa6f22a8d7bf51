namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Fit Height" command.
	/// </summary>
	public class ViewScaleToFitHeightCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Fit &Height"; }
		}
	}
}
