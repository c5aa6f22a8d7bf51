using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Insert" command.
	/// </summary>
	public class MenuInsertCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Insert"; }
		}
	}
}
