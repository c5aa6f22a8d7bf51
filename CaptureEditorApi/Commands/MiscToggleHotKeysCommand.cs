using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Hot Keys On" command.
	/// </summary>
	public class MiscToggleHotKeysCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Hot Keys On"; }
		}
	}
}
