/*
 * Undoable palette change that takes one stored entry out of the palette view's file in Do and
 * puts it back at its former position in Undo.
 */
using System;
using TELTATRO.CaptureEditorApi;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	public class RemoveGradientPaletteChange : PaletteChange
	{
		private PaletteFileEntry mEntry;
		private int mInsertIndex;

		public RemoveGradientPaletteChange(PaletteFileEntry entry)
		{
			this.mEntry = entry;
		}

		public override void Do()
		{
			PaletteView paletteView = PaletteView;

			// The index is read before Remove so that Undo can restore the original order; Undo
			// relies on Do having run first, since only Do sets it.
			mInsertIndex = paletteView.PaletteFile.IndexOf( mEntry );
			paletteView.PaletteFile.Remove( mEntry );

			Operation.SelectionAfterUndo = mEntry;
		}

		public override void Undo()
		{
			PaletteView paletteView = PaletteView;

			paletteView.PaletteFile.Insert( mInsertIndex, mEntry );
		}
	}
}
