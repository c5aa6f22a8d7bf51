/*
 * Moves the element nodes of a parsed XML fragment to the end of the editor's data element as new
 * grid rows, and takes them out again on undo. Do adds a row for each element, re-sorts the grid
 * and selects the inserted nodes. Undo removes them in reverse, drops any cut selection that
 * contains one, and returns them to the fragment.
 */
namespace TELTATRO.GridViewEditorKit
{
  using System;
  using System.Xml;
  using System.Collections.Generic;
  using TELTATRO.XmlKit;


  public class InsertGridViewEditorChange : GridViewEditorChange
  {
    private XmlDocumentFragment mFragment;
    private List<object> mInsertedNodes = new List<object>();

    public InsertGridViewEditorChange(XmlDocumentFragment fragment)
    {
      this.mFragment = fragment;
    }
    
    #region Change overrides ---------------------------------------------------
    public override void Do()
    {
      GridViewEditor editor = this.Operation.Originator as GridViewEditor;
      this.mInsertedNodes.Clear();

      #region Insert nodes one at a time ---
      foreach (XmlNode node in this.mFragment.ChildNodes)
      {
        // Only elements become rows; text and whitespace nodes stay in the fragment.
        if (node.NodeType == XmlNodeType.Element)
        {
          this.mInsertedNodes.Add(node);
        }
      }
      // The elements are collected first because moving them out during the ChildNodes loop would
      // change that collection.
      foreach (XmlNode node in this.mInsertedNodes)
      {
        node.ParentNode.RemoveChild(node);      
        XmlNodeWrapper.Insert(editor.RootDataElement, InsertWhere.Last, node); 
        editor.AddRow(node);
      }
      #endregion Insert nodes one at a time ---

      editor.GridView.Resort();
      this.Operation.SelectionAfterDo = new Selection(editor.GridView, this.mInsertedNodes);
    }

    public override void Undo()
    {
      GridViewEditor editor = this.Operation.Originator as GridViewEditor;

      #region Remove in reverse order ---
      this.mInsertedNodes.Reverse();
      foreach (XmlNode node in this.mInsertedNodes)
      {
        if (editor.GridView.CutSelection != null)
        {
          if (editor.GridView.CutSelection.Rows.Contains(node))
            editor.GridView.CutSelection = null;
        }

        // The display row is computed before the node is detached, because its source index exists
        // only while it sits in the data element.
        int srcindex = XmlNodeWrapper.GetChildIndex(node);
        int displayrow = editor.GridView.SourceIndex2DisplayIndex(srcindex);



        node.ParentNode.RemoveChild(node);
        editor.RemoveRow(displayrow);
        // Nodes go back into the fragment, so a redo can run Do again with the same nodes; they are
        // taken last first, so each goes in front to keep their order.
        this.mFragment.PrependChild(node);
      }
      #endregion Remove in reverse order ---
    }
    #endregion Change overrides ------------------------------------------------
  }
}
