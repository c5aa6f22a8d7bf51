using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Arrow" command.
	/// </summary>
	public class EditNewArrowCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Arrow"; }
		}
	}
}
