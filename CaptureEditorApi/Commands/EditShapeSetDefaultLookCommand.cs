using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Set as Default Look" command.
	/// </summary>
	public class EditShapeSetDefaultLookCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Set as Default &Look"; }
		}
	}
}
