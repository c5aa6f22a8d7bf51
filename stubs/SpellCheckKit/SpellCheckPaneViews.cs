// Stand-in for the spell-check panes of TELTATRO.SpellCheckKit: it makes no pane and handles no
// command, so the spell-check commands show disabled.
using TELTATRO.AppKit;

namespace TELTATRO.SpellCheckKit
{
	public static class SpellCheckPaneViews
	{
		public static IPaneView CreatePaneView(Pane pane)
		{
			return null;
		}

		public static bool OnCommand(IResponder editor, CommandContext cc)
		{
			return false;
		}
	}
}
