using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Region" command.
	/// </summary>
	public class FileNewCaptureRegionCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Region"; }
		}
	}
}
