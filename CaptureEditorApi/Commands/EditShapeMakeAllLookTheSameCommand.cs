using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Make All Look the Same" command.
	/// </summary>
	public class EditShapeMakeAllLookTheSameCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Make All Look the S&ame"; }
		}
	}
}
