using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Recapture" command.
	/// </summary>
	public class FileRecaptureCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Re&capture"; }
		}
	}
}
