using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Preview Conditions" command.
	/// </summary>
	public class ViewTogglePreviewConditionsCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Preview Conditions"; }
		}
	}
}
