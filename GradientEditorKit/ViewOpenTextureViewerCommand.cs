/*
 * Command in the view group whose only members here are its "Textures" menu title and tooltip.
 */
using TELTATRO.AppKit;

namespace TELTATRO.GradientEditorKit
{
	[ViewCommandGroup]
	public class ViewOpenTextureViewerCommand : Command
	{
		public override string MenuTitle
		{
			get { return S.Get(16, "Textures"); }
		}

		public override string ToolTipText
		{
			get { return S.Get(17, "Show the textures"); }
		}
	}
}
