using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Show Anchor Controls" command.
	/// </summary>
	public class ViewToggleShowAnchorControlsCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Show &Anchor Controls"; }
		}
	}
}
