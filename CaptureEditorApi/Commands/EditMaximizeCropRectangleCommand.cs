using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Maximize Crop Rectangle" command.
	/// </summary>
	public class EditMaximizeCropRectangleCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Maximize Crop Rectangle"; }
		}
	}
}
