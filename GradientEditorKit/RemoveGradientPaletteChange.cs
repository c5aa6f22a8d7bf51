using System;
using TELTATRO.CaptureEditorApi;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	public class RemoveGradientPaletteChange : PaletteChange
	{
		private PaletteFileEntry mNode;
		private int mInsertIndex;

		public RemoveGradientPaletteChange(PaletteFileEntry node)
		{
			this.mNode = node;
		}

		public override void Do()
		{
			PaletteView paletteView = PaletteView;

			// The index must be read before Remove, since afterwards the entry is no longer in the
			// file.
			mInsertIndex = paletteView.PaletteFile.IndexOf( mNode );
			paletteView.PaletteFile.Remove( mNode );

			Operation.SelectionAfterUndo = mNode;
		}

		public override void Undo()
		{
			PaletteView paletteView = PaletteView;

			// Undo puts the entry back at its captured index, so the palette order is restored.
			paletteView.PaletteFile.Insert( mInsertIndex, mNode );
		}
	}
}
