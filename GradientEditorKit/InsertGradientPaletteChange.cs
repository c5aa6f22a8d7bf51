using TELTATRO.CaptureEditorApi;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	public class InsertGradientPaletteChange : PaletteChange
	{
		private PaletteFileEntry mNode;

		public InsertGradientPaletteChange(PaletteFileEntry node)
		{
			this.mNode = node;
		}

		public override void Do()
		{
			PaletteView paletteView = PaletteView;

			// Index -1 is passed rather than a position, so placement is left to Insert; Undo
			// removes by reference, not by index.
			paletteView.PaletteFile.Insert( -1, mNode );

			// The inserted entry becomes the selection once the change is applied.
			Operation.SelectionAfterDo = mNode;
		}

		public override void Undo()
		{
			PaletteView paletteView = PaletteView;

			paletteView.PaletteFile.Remove( mNode );
		}
	}
}
