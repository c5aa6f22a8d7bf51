/*
 * View-menu command that gives the menu title and tooltip text for previewing with a rectangle
 * shape.
 */
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	[ViewCommandGroup]
	public class ViewPreviewAsShapeRectangleCommand : Command
    {
		public override string MenuTitle
		{
			get { return "Preview with Rectangle Shape"; }
		}

		public override string ToolTipText
		{
			get { return "Preview with rectangle shape"; }
		}

		public ViewPreviewAsShapeRectangleCommand()
		{
		}

		/// <summary>
		/// The url becomes DefaultArgument, which the parameterless constructor leaves unset.
		/// </summary>
		public ViewPreviewAsShapeRectangleCommand( IUrl url )
		{
			DefaultArgument = url;
		}
    }
}
