using TELTATRO.AppKit;

namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// Base for undoable palette steps; the operation must be started from a PaletteView.
	/// </summary>
	public class PaletteChange : Change
	{
		public PaletteView PaletteView
		{
			get { return this.Operation.Originator as PaletteView; }
		}
	}
}
