// Stand-in for the spell-check panes of TELTATRO.SpellCheckKit: Tools ▸ Spell Check opens the
// spell-check pane (SpellCheckPaneView) at the right of the main window. The ignored-words dialog
// and the dictionary editor are not made, so their commands show disabled.
using System.Windows.Forms;

using TELTATRO.AppKit;

namespace TELTATRO.SpellCheckKit
{
	public static class SpellCheckPaneViews
	{
		private const string SpellCheckPaneName = "SpellCheck";

		/// <summary>
		/// The view of a spell-check pane; null for other panes.
		/// </summary>
		public static IPaneView CreatePaneView(Pane pane)
		{
			if (pane.Name == SpellCheckPaneName)
				return new SpellCheckPaneView();
			return null;
		}

		/// <summary>
		/// ToolsSpellCheckPaneCommand shows the spell-check pane, docking it first when there is none,
		/// and checks the open capture.
		/// </summary>
		public static bool OnCommand(IResponder editor, CommandContext cc)
		{
			Editor root = editor as Editor;
			if (!(cc.Command is ToolsSpellCheckPaneCommand) || root == null || root.PaneDock == null)
				return false;
			Pane pane = root.PaneDock.FindPane(SpellCheckPaneName);
			if (cc.InUpdate)
			{
				cc.Checked = pane != null && pane.Visible;
				return true;
			}
			if (pane == null)
			{
				pane = new Pane();
				pane.Name = SpellCheckPaneName;
				pane.Title = "Spell Check";
				pane.Dock = DockStyle.Right;
				pane.Width = 300;
				root.PaneDock.InstallPane(pane);
				root.LoadPaneView(pane);
			}
			pane.BringPaneToFrontAndFocus();
			((SpellCheckPaneView)pane.View).CheckCapture();
			return true;
		}
	}
}
