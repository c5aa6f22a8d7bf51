/*
 * Inserts a layer built from an XML node into the pane's collections as an undoable change. Do
 * saves the current selection for undo, inserts the collection, selects it and notifies the pane.
 * Undo removes and disposes that same collection, so it relies on Do having set mNewCollection
 * first.
 */
using System.Collections.Generic;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.CaptureEditorKit
{
    public class InsertLayerCaptureEditorChange : CaptureEditorChange
    {
        public InsertLayerCaptureEditorChange(XmlNode node)
        {
            // The node is kept because Do passes it to InsertAt on every run, including a redo
            // after Undo.
            this.mLayer = node;
        }
        //--------------------------------------------------------------------
        private XmlNode mLayer;
        private ShapeCollection mNewCollection;
        //--------------------------------------------------------------------
        public override void Do()
        {
            CaptureEditorPaneView cepv = this.CaptureEditorPaneView;

            // The selection is captured before the insert replaces it.
            this.Operation.SelectionAfterUndo = cepv.Selection.Duplicate();
            // The returned collection is kept so Undo removes this exact instance.
            this.mNewCollection = cepv.Collections.InsertAt(-1, this.mLayer);
            this.Operation.SelectionAfterDo = this.mNewCollection;
            cepv.OnShapeCollectionChanged(this);
        }
        //--------------------------------------------------------------------
        public override void Undo()
        {
            CaptureEditorPaneView cepv = this.Operation.Originator as CaptureEditorPaneView;
            cepv.Collections.Remove(this.mNewCollection);
            // It is disposed and cleared after removal, and a later Do inserts a new one.
            this.mNewCollection.Dispose();
            this.mNewCollection = null;
            cepv.OnShapeCollectionChanged(this);
        }
    }
}
