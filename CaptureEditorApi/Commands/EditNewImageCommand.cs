using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Image" command.
	/// </summary>
	public class EditNewImageCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Image"; }
		}
	}
}
