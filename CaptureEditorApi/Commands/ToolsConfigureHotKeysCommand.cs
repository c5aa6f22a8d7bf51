using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Configure Hot Keys" command.
	/// </summary>
	public class ToolsConfigureHotKeysCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Configure Hot Keys..."; }
		}
	}
}
