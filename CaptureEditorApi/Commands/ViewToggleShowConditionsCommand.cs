using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Show Conditions" command.
	/// </summary>
	public class ViewToggleShowConditionsCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Show Co&nditions"; }
		}
	}
}
