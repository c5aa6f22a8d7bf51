using System.Collections.Generic;
using System.Xml;

using TELTATRO.XmlKit;

namespace TELTATRO.GridViewEditorKit
{
	/// <summary>
	/// Removes the rows of a selection from the document and the grid; Undo puts each back at its
	/// place. The mirror of InsertGridViewEditorChange.
	/// </summary>
	public class RemoveGridViewEditorChange : GridViewEditorChange
	{
		#region Local Data
		private Selection mSelection;
		private List<XmlNode> mNodes = new List<XmlNode>();
		private List<int> mIndexes = new List<int>();
		#endregion

		#region Constructors
		public RemoveGridViewEditorChange(Selection selection)
		{
			mSelection = selection;
		}
		#endregion

		#region Change overrides
		public override void Do()
		{
			GridViewEditor editor = Operation.Originator as GridViewEditor;
			mNodes.Clear();
			mIndexes.Clear();
			foreach (object row in mSelection.Rows)
			{
				XmlNode node = row as XmlNode;
				if (node != null && node.ParentNode == editor.RootDataElement)
				{
					mNodes.Add(node);
					mIndexes.Add(editor.GetRowIndex(node));
				}
			}
			// Rows go out last first, so the source indexes of the rows before still hold; each
			// index is the row's place before the change.
			for (int i = mNodes.Count - 1; i >= 0; i--)
			{
				XmlNode node = mNodes[i];
				if (editor.GridView.CutSelection != null && editor.GridView.CutSelection.Rows.Contains(node))
					editor.GridView.CutSelection = null;
				int displayrow = editor.GridView.SourceIndex2DisplayIndex(mIndexes[i]);
				node.ParentNode.RemoveChild(node);
				editor.RemoveRow(displayrow);
			}
			Operation.SelectionAfterUndo = new Selection(editor.GridView, mNodes);
		}

		public override void Undo()
		{
			GridViewEditor editor = Operation.Originator as GridViewEditor;
			// First first, so each index counts the rows put back before it.
			for (int i = 0; i < mNodes.Count; i++)
			{
				XmlNodeWrapper.InsertChildAt(editor.RootDataElement, mIndexes[i], mNodes[i]);
				editor.AddRow(mNodes[i]);
			}
			editor.GridView.Resort();
		}
		#endregion
	}
}
