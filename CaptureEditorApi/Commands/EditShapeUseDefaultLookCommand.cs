using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Use Default Look" command.
	/// </summary>
	public class EditShapeUseDefaultLookCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Use &Default Look"; }
		}
	}
}
