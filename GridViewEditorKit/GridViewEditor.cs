using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;

namespace TELTATRO.GridViewEditorKit
{
	/// <summary>
	/// Edits the child elements of an XML element as the rows of a grid (a GridViewPaneView):
	/// hidden column 0 holds a row's node, each other column is named after an attribute. Edits,
	/// pastes and removals run as operations with undo and redo.
	/// </summary>
	public class GridViewEditor : Editor, IOperationOriginator, IPropertyHolder, IOperationSelectionTarget
	{
		#region Local Data
		private const string NodeColumn = "#node";
		private GridViewPaneView mGridView;
		private XmlDocument mDocument = null;
		private XmlNode mRootDataElement = null;
		private int mLoading = 0;
		#endregion

		#region Constructors
		public GridViewEditor()
		{
			mGridView = new GridViewPaneView();
			mGridView.Dock = DockStyle.Fill;
			// Rows go only through the Delete command, which removes their XML too.
			mGridView.AllowUserToDeleteRows = false;
			Controls.Add(mGridView);
			CanDelete = true;
			CanPaste = true;
			CanAdd = true;
		}
		#endregion

		#region Properties
		public GridViewPaneView GridView
		{
			get { return mGridView; }
		}

		public XmlDocument Document
		{
			get { return mDocument; }
		}

		/// <summary>
		/// The element whose child elements are the rows.
		/// </summary>
		public XmlNode RootDataElement
		{
			get { return mRootDataElement; }
		}

		/// <summary>
		/// The pasteboard format of copied rows.
		/// </summary>
		public virtual string ClipboardFormat
		{
			get { return GetType().FullName; }
		}

		/// <summary>
		/// Above zero while the rows are being filled.
		/// </summary>
		public int Loading
		{
			get { return mLoading; }
		}

		/// <summary>
		/// Delete sets the rows' Deleted attribute instead of removing them.
		/// </summary>
		public bool MarkDeleted { get; set; }
		public bool CanDelete { get; set; }
		public bool CanPaste { get; set; }
		public bool CanAdd { get; set; }
		public bool CanRunProperties { get; set; }
		public bool ReadOnly { get; set; }

		/// <summary>
		/// The characters each column (by name) refuses.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, char[]> RestrictedChars
		{
			get { return mGridView.RestrictedChars; }
		}

		/// <summary>
		/// The columns whose values must differ from row to row; the first is the row's key.
		/// </summary>
		public StringList UniqueKeyColumns
		{
			get { return mGridView.UniqueKeyColumns; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Shows the child elements of the root as rows.
		/// </summary>
		public void Load(XmlNode root)
		{
			mLoading++;
			try
			{
				mGridView.Rows.Clear();
				mGridView.Columns.Clear();
				mDocument = root.OwnerDocument;
				mRootDataElement = root;
				mGridView.AddStandardTextColumn(NodeColumn, "", true).Visible = false;
				foreach (XmlNode node in root.ChildNodes)
					if (node is XmlElement)
						AddRow(node);
			}
			finally
			{
				mLoading--;
			}
		}

		public override bool Save()
		{
			if (mDocument == null || CurrentUrl == null)
				return false;
			mDocument.Save(CurrentUrl.ToFileSystemPath());
			return true;
		}

		/// <summary>
		/// Shows the row's node, at its place in the document unless the grid is sorted; a column is
		/// added for each attribute the grid has none for.
		/// </summary>
		public void AddRow(XmlNode node)
		{
			mGridView.DisableOperations++;
			try
			{
				foreach (XmlAttribute attribute in node.Attributes)
					if (!mGridView.Columns.Contains(attribute.Name))
						mGridView.AddStandardTextColumn(attribute.Name, attribute.Name, false);
				object[] values = new object[mGridView.Columns.Count];
				values[0] = node;
				for (int i = 1; i < values.Length; i++)
				{
					XmlAttribute attribute = node.Attributes[mGridView.Columns[i].Name];
					values[i] = attribute != null ? attribute.Value : null;
				}
				int index = GetRowIndex(node);
				if (mGridView.SortedColumn == null && index >= 0 && index < mGridView.Rows.Count)
					mGridView.Rows.Insert(index, values);
				else
					index = mGridView.Rows.Add(values);
				mGridView.Rows[index].Tag = node;
			}
			finally
			{
				mGridView.DisableOperations--;
			}
		}

		public void RemoveRow(int displayRow)
		{
			mGridView.DisableOperations++;
			try
			{
				mGridView.Rows.RemoveAt(displayRow);
			}
			finally
			{
				mGridView.DisableOperations--;
			}
		}

		/// <summary>
		/// Takes down passing UI before an edit command; the plain editor shows none.
		/// </summary>
		public virtual void ClearUI()
		{
		}

		/// <summary>
		/// The XML text as a fragment of the document.
		/// </summary>
		public XmlDocumentFragment Parse(string xml)
		{
			XmlDocumentFragment fragment = mDocument.CreateDocumentFragment();
			fragment.InnerXml = xml;
			return fragment;
		}

		/// <summary>
		/// Rows marked Deleted are shown grey (a dark grey, readable on the cells' DarkGray).
		/// </summary>
		public virtual void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			XmlElement node = e.RowIndex >= 0 ? mGridView.Rows[e.RowIndex].Tag as XmlElement : null;
			if (node != null && node.GetAttribute("Deleted") == "true")
				e.CellStyle.ForeColor = Color.FromArgb(64, 64, 64);
		}

		/// <summary>
		/// The row at the source index (the index among the root's child elements); null past the end.
		/// </summary>
		public XmlNode GetNodeAt(int srcRow)
		{
			foreach (XmlNode node in mRootDataElement.ChildNodes)
				if (node is XmlElement && srcRow-- == 0)
					return node;
			return null;
		}

		public int GetRowIndex(XmlNode node)
		{
			return XmlNodeWrapper.GetChildIndex(node);
		}

		/// <summary>
		/// The column that shows a property: columns are named after the attributes.
		/// </summary>
		public virtual string MapPropertyToColumn(string property)
		{
			return property;
		}

		/// <summary>
		/// The XML of a new row, null to cancel: an element named as the rows, whose key columns
		/// get values no other row has.
		/// </summary>
		public virtual string CreateNewItemSource(object argument)
		{
			XmlNode first = GetNodeAt(0);
			XmlElement element = mDocument.CreateElement(first != null ? first.Name : "row", mRootDataElement.NamespaceURI);
			foreach (string column in UniqueKeyColumns)
			{
				string value = S.Get(25, "New");
				for (int n = 2; mGridView.Columns.Contains(column) && mGridView.FindCellWithValue(mGridView.Columns[column].Index, value) != null; n++)
					value = S.Get(25, "New") + " " + n;
				element.SetAttribute(column, value);
			}
			return element.OuterXml;
		}

		/// <summary>
		/// Called once a new row was added and selected.
		/// </summary>
		public virtual void OnAfterNewAdded(CommandContext cc)
		{
		}

		/// <summary>
		/// The grid's commands first, then Undo and Redo.
		/// </summary>
		public override bool OnCommand(CommandContext cc)
		{
			if (mGridView.OnCommand(cc))
				return true;
			if (cc.Command is EditUndoCommand || cc.Command is EditRedoCommand)
			{
				bool undo = cc.Command is EditUndoCommand;
				if (cc.InUpdate)
					cc.Enabled = undo ? OperationManager.CanUndo : OperationManager.CanRedo;
				else if (undo)
					OperationManager.Undo();
				else
					OperationManager.Redo();
				return true;
			}
			return base.OnCommand(cc);
		}
		#endregion

		#region IOperationOriginator, IOperationSelectionTarget
		public Operation StartOperation(string name)
		{
			return new Operation(this, OperationManager, name);
		}

		public void ApplyOperationSelection(object selection)
		{
			Selection rows = selection as Selection;
			if (rows != null)
				mGridView.Selection = rows;
		}
		#endregion

		#region IPropertyHolder
		/// <summary>
		/// For row/N/attribute/Name the attribute of row N; else defValue.
		/// </summary>
		public virtual object TryGetProperty(PropertyPath path, object defValue)
		{
			XmlElement node = GetRowElement(path);
			string name = path.TryGetAt(3);
			return node != null && node.HasAttribute(name) ? node.GetAttribute(name) : defValue;
		}

		/// <summary>
		/// Sets the attribute of row/N/attribute/Name (null removes it) and shows it in the grid.
		/// </summary>
		public virtual void SetProperty(PropertyPath path, object value)
		{
			XmlElement node = GetRowElement(path);
			if (node == null)
				return;
			string text = value is bool ? XmlConvert.ToString((bool)value) : value != null ? System.Convert.ToString(value, CultureInfo.InvariantCulture) : null;
			if (text == null)
				node.RemoveAttribute(path.TryGetAt(3));
			else
				node.SetAttribute(path.TryGetAt(3), text);
			mGridView.SetPath(path, text);
			mGridView.Invalidate();
		}
		#endregion

		#region Protected Functions
		protected override void Open1(IUrl url)
		{
			base.Open1(url);
			XmlDocument document = new XmlDocument();
			document.Load(url.ToFileSystemPath());
			Load(document.DocumentElement);
		}
		#endregion

		#region Helper Functions
		private XmlElement GetRowElement(PropertyPath path)
		{
			int row;
			if (path.TryGetAt(0) != "row" || path.TryGetAt(2) != "attribute" || path.TryGetAt(3) == null || !int.TryParse(path.TryGetAt(1), out row))
				return null;
			return GetNodeAt(row) as XmlElement;
		}
		#endregion
	}
}
