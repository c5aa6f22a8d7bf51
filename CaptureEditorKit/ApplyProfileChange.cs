/*
 * Wraps applying a profile file's shapes to an image overlay XML node as an undoable change: Do
 * passes a fresh state object to ApplyTo, Undo hands that same object to UndoApplyTo, and both
 * then bump a reload counter on the originating pane view.
 */
using System.Xml;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureEditorKit
{
    public class ApplyProfileChange : CaptureEditorChange
    {
        readonly XmlNode mImageOverlay;
        readonly ProfileFile mProfileFile;
        readonly ProfileShapesApplicationMode mShapesMode;
        ProfileApplicationState mUndoState;

        public ApplyProfileChange (XmlNode imageOverlay, ProfileFile profile,
                                   ProfileShapesApplicationMode mode)
        {
            mImageOverlay = imageOverlay;
            mProfileFile = profile;
            mShapesMode = mode;
        }

        public override void Do ()
        {
            // Created anew on each Do, so Undo depends on Do having run first.
            mUndoState = new ProfileApplicationState();
            mProfileFile.ApplyTo (
                mImageOverlay,
                new ProfileApplicationSettings { ShapesMode = mShapesMode },
                mUndoState
            );
            SetPendingReload ();
        }

        public override void Undo ()
        {
            ProfileFile.UndoApplyTo (mImageOverlay, mUndoState);
            SetPendingReload ();
        }

        void SetPendingReload ()
        {
            // The originator may be the pane view or an editor that owns one; other originators
            // mark nothing.
            var view = Operation.Originator as CaptureEditorPaneView;
            if (view == null) {
                var editor = Operation.Originator as CaptureEditor;
                if (editor != null)
                    view = editor.CaptureEditorPaneView;
            }
            // A counter, so consecutive changes each add one.
            if (view != null)
                view.PendingReload += 1;
        }
    }
}
