using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Bring Forward" command.
	/// </summary>
	public class EditDepthFloatCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Bring &Forward"; }
		}
	}
}
