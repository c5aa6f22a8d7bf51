using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Rotate" command.
	/// </summary>
	public class MenuRotateCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Rotate"; }
		}
	}
}
