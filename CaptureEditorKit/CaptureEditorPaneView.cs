using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.SpellCheckKit;
using TELTATRO.XmlConditionsKit;
using TELTATRO.XmlKit;

namespace TELTATRO.CaptureEditorKit {
    public partial class CaptureEditorPaneView
        : PaneView,
            IDialogService,
            ISpellCheckable,
            IFindAndReplaceable,
            ICaptureEditorView,
            IEditorClosedEventSink,
            IResponder,
            IPasteboardOwner,
            IOperationOriginator,
            IDrawContextRenderable,
            IVariableSource,
            IConditionTagProvider,
            IGradientConsumerView,
            ITextureConsumerView,
            IShapeView {
        #region OnDrag methods
        /// <summary>
        /// Chooses the drop effect while something is dragged over the pane: Copy by default, Move
        /// for an in-pane drag, Copy if Ctrl is held, and None when an in-pane drag without Ctrl is
        /// over its own primary shape.
        /// </summary>
        protected virtual void OnDragOverInsert(DragEventArgs e) {
            this.mDroppingFiles = false;

            // DragEventArgs gives screen coordinates; converting to client space is needed before
            // hit-testing shapes.
            Point p = new Point(e.X, e.Y);
            p = this.PointToClient(p);
            Shape n = this.GetNodeAt(p);

            /* determine the drag effect. Here are the rules: */

            // CTRL-drop means copy instead of move
            bool ctrl = ((e.KeyState & (1 << 3)) == (1 << 3));
            // always allow it unless its one of the nodes
            e.Effect = DragDropEffects.Copy;

            // if dragging an item, then move or copy (ctrl)
            if (this.mDragging) {
                // Only a drag that started in this pane defaults to Move; outside data keeps Copy.
                e.Effect = DragDropEffects.Move;
                if (ctrl)
                    e.Effect = DragDropEffects.Copy;

                // no outside -> original (bug 9456)
                if (n == this.DraggedSelection.PrimaryShape) {
                    // fixes bug 10431
                    // can only move/copy to empty nodes,
                    // not original nodes (which we already verified above).
                    e.Effect = DragDropEffects.Copy;
                    // Dropping onto the primary shape itself is refused without Ctrl, so the drop
                    // arrow is cleared here and base.OnDragOver still runs before the early
                    // return.
                    if (!ctrl) {
                        e.Effect = DragDropEffects.None;
                        this.ResetDropArrow();
                        base.OnDragOver(e);
                        return;
                    }
                }
            }
            // THIS LINE MUST REMAIN AFTER THE ABOVE INDENTED PART
            base.OnDragOver(e);
        }
        #endregion

        #region OnGive methods
        /// <summary>
        /// Adds nothing beyond the base behavior; it only forwards the event.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e) {
            base.OnGiveFeedback(e);
        }
        #endregion
    }
}
