/*
 * Undoable palette change that adds one stored entry to the current palette view's file in Do and
 * takes that same entry object back out in Undo.
 */
using TELTATRO.CaptureEditorApi;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	public class InsertGradientPaletteChange : PaletteChange
	{
		private PaletteFileEntry mEntry;

		public InsertGradientPaletteChange(PaletteFileEntry entry)
		{
			this.mEntry = entry;
		}

		public override void Do()
		{
			PaletteView paletteView = PaletteView;

			paletteView.PaletteFile.Insert( -1, mEntry );

			// Selects the new entry once Do has run.
			Operation.SelectionAfterDo = mEntry;
		}

		public override void Undo()
		{
			PaletteView paletteView = PaletteView;

			paletteView.PaletteFile.Remove( mEntry );
		}
	}
}
