using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Gray Scale" command.
	/// </summary>
	public class EditNewRectangleGrayScaledCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Gray Scale"; }
		}
	}
}
