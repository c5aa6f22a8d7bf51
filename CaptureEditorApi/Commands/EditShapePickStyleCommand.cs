using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Pick Style" command.
	/// </summary>
	public class EditShapePickStyleCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Pick Style"; }
		}
	}
}
