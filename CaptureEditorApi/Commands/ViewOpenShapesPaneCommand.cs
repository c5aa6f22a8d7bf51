using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Shapes" command.
	/// </summary>
	public class ViewOpenShapesPaneCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Shapes"; }
		}
	}
}
