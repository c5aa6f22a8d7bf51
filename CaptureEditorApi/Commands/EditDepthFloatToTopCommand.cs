using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Bring to Front" command.
	/// </summary>
	public class EditDepthFloatToTopCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Bring to &Front"; }
		}
	}
}
