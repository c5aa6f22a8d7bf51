using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Shading" command.
	/// </summary>
	public class EditNewRectangleShadedCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Shading"; }
		}
	}
}
