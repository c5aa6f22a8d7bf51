/*
 * Provides the base for undoable changes issued by a capture editor pane, reaching the pane
 * through the operation's originator and exposing its editor and target shape collection. A flag
 * chooses whether edits apply to the pane's current resource collection or to its ordinary shapes.
 * Subclasses can read CurrentShapes instead of choosing between the two themselves.
 */
using TELTATRO.AppKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.CaptureEditorKit
{
    public class CaptureEditorChange : Change
    {
        private bool mIsResourceChange;
        public bool IsResourceChange
        {
            set
            {
                mIsResourceChange = value;
            }
            get
            {
                return this.mIsResourceChange;
            }
        }
        //--------------------------------------------------------------------
        public ShapeCollection CurrentShapes
        {
            get
            {
                // A resource change is routed to CurrentResourceCollection; any other change falls
                // through to Shapes.
                if (this.mIsResourceChange)
                {
                    return this.CaptureEditorPaneView.CurrentResourceCollection;
                }
                return this.CaptureEditorPaneView.Shapes;
            }
        }
        //--------------------------------------------------------------------
        public CaptureEditorPaneView CaptureEditorPaneView
        {
            get
            {
                // The operation's originator must be a CaptureEditorPaneView, otherwise this is
                // null and both other properties throw on access.
                return this.Operation.Originator as CaptureEditorPaneView;
            }
        }
        //--------------------------------------------------------------------
        public CaptureEditorKit.CaptureEditor CaptureEditor
        {
            get
            {
                return this.CaptureEditorPaneView.CaptureEditor;
            }
        }
    }
}
