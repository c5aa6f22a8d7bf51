using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Shape Properties" command.
	/// </summary>
	public class EditShapePropertiesCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Shape Properties..."; }
		}
	}
}
