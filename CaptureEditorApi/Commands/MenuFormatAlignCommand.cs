using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Align" command.
	/// </summary>
	public class MenuFormatAlignCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Align"; }
		}
	}
}
