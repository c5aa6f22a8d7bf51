using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Make Same" command.
	/// </summary>
	public class MenuFormatMakeSameCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Make &Same"; }
		}
	}
}
