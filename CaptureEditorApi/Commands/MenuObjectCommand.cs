using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Object" command.
	/// </summary>
	public class MenuObjectCommand : Command
	{
		public override string MenuTitle
		{
			get { return "O&bject"; }
		}
	}
}
