namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Fit Width" command.
	/// </summary>
	public class ViewScaleToFitWidthCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Fit &Width"; }
		}
	}
}
