using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.XmlKit;

namespace TELTATRO.GridViewEditorKit
{
	/// <summary>
	/// Rows of a GridViewPaneView, held as their XML nodes in document order, with the display
	/// rows they were last seen at.
	/// </summary>
	public class Selection
	{
		#region Local Data
		private GridViewPaneView mGridView;
		private List<object> mRows;
		private List<int> mCachedDisplayRows = new List<int>();
		#endregion

		#region Constructors
		public Selection(GridViewPaneView gridView)
			: this(gridView, new object[0])
		{
		}

		public Selection(GridViewPaneView gridView, XmlNode node)
			: this(gridView, new object[] { node })
		{
		}

		/// <summary>
		/// A copy of the rows, put in document order (the grid lists selected rows in the order
		/// they were selected).
		/// </summary>
		public Selection(GridViewPaneView gridView, IEnumerable<object> rows)
		{
			mGridView = gridView;
			mRows = rows.OrderBy(row => row is XmlNode ? XmlNodeWrapper.GetChildIndex((XmlNode)row) : -1).ToList();
		}
		#endregion

		#region Properties
		public List<object> Rows
		{
			get { return mRows; }
		}

		public int Count
		{
			get { return mRows.Count; }
		}

		/// <summary>
		/// The display rows of the rows, as CacheDisplayRows found them.
		/// </summary>
		public IEnumerable<int> CachedDisplayRows
		{
			get { return mCachedDisplayRows; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Finds the display rows that show the rows now (column 0 holds a row's node).
		/// </summary>
		public void CacheDisplayRows()
		{
			mCachedDisplayRows.Clear();
			foreach (DataGridViewRow row in mGridView.Rows)
				if (mRows.Contains(row.Cells[0].Value))
					mCachedDisplayRows.Add(row.Index);
		}

		public Selection Duplicate()
		{
			Selection copy = new Selection(mGridView, mRows);
			copy.mCachedDisplayRows.AddRange(mCachedDisplayRows);
			return copy;
		}

		/// <summary>
		/// True when the other selection holds the same rows.
		/// </summary>
		public bool EqualTo(Selection other)
		{
			return other != null && other.Count == Count && mRows.All(other.mRows.Contains);
		}
		#endregion
	}
}
