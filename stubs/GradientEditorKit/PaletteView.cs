// Stand-in for the palette view of the palette viewer (TELTATRO.GradientEditorKit), a subsystem:
// the editor that owns a palette and starts the undoable operations of its palette changes.
using TELTATRO.AppKit;

namespace TELTATRO.GradientEditorKit
{
	public class PaletteView : Editor, IOperationOriginator
	{
		#region Local Data
		private PaletteFile mPaletteFile = new PaletteFile();
		#endregion

		#region Properties
		public PaletteFile PaletteFile
		{
			get { return mPaletteFile; }
			protected set { mPaletteFile = value; }
		}
		#endregion

		#region Public Functions
		public Operation StartOperation(string name)
		{
			return new Operation(this, OperationManager, name);
		}
		#endregion
	}
}
