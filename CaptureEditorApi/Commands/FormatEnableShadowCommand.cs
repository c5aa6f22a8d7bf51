using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Enable Shadow" command.
	/// </summary>
	public class FormatEnableShadowCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Enable &Shadow"; }
		}
	}
}
