using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Group" command.
	/// </summary>
	public class EditShapeMakeGroupCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Group"; }
		}
	}
}
