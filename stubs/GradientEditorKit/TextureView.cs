// Stand-in for the texture viewer pane (TELTATRO.GradientEditorKit), a subsystem: an empty view.
using TELTATRO.AppKit;

namespace TELTATRO.GradientEditorKit
{
	public class TextureView : PaneView
	{
	}
}
