// Stand-in for the capture editor's Insert ▸ Layer command (TELTATRO.CaptureEditorKit): the item
// the capture editor puts into the main window's Insert menu.
using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	/// <summary>
	/// The "Layer" command: inserts a new layer into the capture.
	/// </summary>
	public class InsertLayerCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Layer"; }
		}
	}
}
