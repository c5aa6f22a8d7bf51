/*
 * Describes a view command that previews the gradient as an oval, with a fixed menu title and
 * tooltip; the url constructor stores its url as the argument handlers get when none is given.
 */
using System.Resources;
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;


namespace TELTATRO.GradientEditorKit
{
    [ViewCommandGroup]
    public class ViewPreviewAsShapeOvalCommand : Command
    {
        public ViewPreviewAsShapeOvalCommand()
        {
        }
        public ViewPreviewAsShapeOvalCommand(IUrl url)
        {
            DefaultArgument = url;
        }
        public override string MenuTitle
        {
            get
            {
                return "Preview with Oval Shape";
            }
        }
        public override string ToolTipText
        {
            get
            {
                return "Preview with oval shape";
            }
        }
    }
}
