using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Order" command.
	/// </summary>
	public class MenuFormatOrderCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Order"; }
		}
	}
}
