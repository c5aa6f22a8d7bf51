using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Crop" command.
	/// </summary>
	public class FileCropModeCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Cr&op"; }
		}
	}
}
