// Stand-in for the layout grid of the capture editor (TELTATRO.CaptureEditorKit): the three
// commands of View > Grid. Show Grid draws the grid over the capture, Enable Grid switches the grid
// on for the shapes (kept; nothing snaps to it here), Edit Grid shows the grid in a preview.
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CommonDialogsKit;

namespace TELTATRO.CaptureEditorKit
{
	public partial class CaptureEditor
	{
		#region Local Data
		private readonly Griddifier mGriddifier = new Griddifier();
		private bool mShowGrid;
		private bool mEnableGrid;
		#endregion

		#region Public Functions
		/// <summary>
		/// Draws the grid over the rectangle of the capture while it is shown.
		/// </summary>
		public void DrawGrid(DrawContext c, Rectangle r)
		{
			if (mShowGrid)
				mGriddifier.Draw(c, r);
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Shows the grid in a preview until the user closes it.
		/// </summary>
		private void RunEditGridDialog()
		{
			using (Form dlg = new Form())
			{
				Button close = new Button { Text = SharedStrings.DialogClose, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				dlg.Text = "Edit Grid";
				dlg.ClientSize = new Size(320, 240);
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.Controls.Add(new GridPreview { Grid = mGriddifier });
				dlg.Controls.Add(close);
				dlg.AcceptButton = close;
				dlg.CancelButton = close;
				dlg.ShowDialog(this);
			}
		}
		#endregion

		#region GridController
		/// <summary>
		/// Handles the grid commands for the editor.
		/// </summary>
		private class GridController : ResponderController, IResponderController
		{
			public GridController(CaptureEditor editor)
				: base(editor)
			{
			}

			public new bool OnCommand(CommandContext cc)
			{
				CaptureEditor editor = (CaptureEditor)Editor;
				if (cc.Command is ViewShowGridCommand)
				{
					if (cc.InUpdate)
						cc.Checked = editor.mShowGrid;
					else
					{
						editor.mShowGrid = !editor.mShowGrid;
						editor.CaptureEditorPaneView.Invalidate();
					}
					return true;
				}
				if (cc.Command is ViewEnableGridCommand)
				{
					if (cc.InUpdate)
						cc.Checked = editor.mEnableGrid;
					else
						editor.mEnableGrid = !editor.mEnableGrid;
					return true;
				}
				if (cc.Command is ViewEditGridCommand)
				{
					if (!cc.InUpdate)
						editor.RunEditGridDialog();
					return true;
				}
				return false;
			}
		}
		#endregion
	}
}
