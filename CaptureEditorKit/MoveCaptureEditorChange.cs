/*
 * Moves one shape and its XML source node to a position relative to a target shape, as an undoable
 * editor change. Do records where each sat, detaches both, then reinserts them beside the target;
 * Undo restores them from those records. Do must run before Undo, since only Do fills the recorded
 * indexes and parent.
 */
namespace TELTATRO.CaptureEditorKit
{
    using System.Windows.Forms;
    using System.Xml;

    using TELTATRO.MoviePlayerKit;
    using TELTATRO.XmlKit;

    public class MoveCaptureEditorChange : CaptureEditorChange
    {
        private Shape mNode;
        private Shape mTargetNode;
        private InsertWhere mWhere;
        private int mInsertIndex;
        private int mInsertSourceIndex;
        private XmlNode mSourceParent;

        public MoveCaptureEditorChange(Shape src,
                                       Shape target,
                                       InsertWhere where)
        {
            mNode = src;
            mTargetNode = target;
            mWhere = where;
        }

        public override void Do()
        {
            CaptureEditorPaneView originator = Operation.Originator as CaptureEditorPaneView;
            CaptureEditor editor = originator.CaptureEditor;

            XmlNode srcChild = mNode.XmlSource;
            // Index and parent are read before removal, because a detached node no longer has a
            // parent to report them from.
            mInsertSourceIndex = XmlNodeWrapper.GetChildIndex(srcChild);
            mSourceParent = srcChild.ParentNode;
            srcChild.ParentNode.RemoveChild(srcChild);

            mInsertIndex = mNode.ChildIndex;
            originator.Shapes.Remove(mNode);

            XmlNode targetChild = mTargetNode.XmlSource;
            XmlNodeWrapper.Insert(targetChild, mWhere, srcChild);

            originator.Shapes.Insert(mTargetNode, mWhere, mNode);

            Operation.SelectionAfterDo = new TELTATRO.MoviePlayerKit.Selection(mNode);
        }

        public override void Undo()
        {
            CaptureEditorPaneView originator = Operation.Originator as CaptureEditorPaneView;
            CaptureEditor editor = originator.CaptureEditor;

            mNode.Remove();
            originator.Shapes.Insert(mInsertIndex, mNode);

            // Detaches the XML node from its place beside the target before it is reinserted under
            // the original parent.
            mNode.XmlSource.ParentNode.RemoveChild(mNode.XmlSource);

            // The recorded index is applied under the node's own parent, where it was taken.
            XmlNodeWrapper.InsertChildAt(mSourceParent, mInsertSourceIndex, mNode.XmlSource);

            // The moved shape is selected after Undo, as after Do.
            Operation.SelectionAfterUndo = new TELTATRO.MoviePlayerKit.Selection(mNode);
        }
    }
}
