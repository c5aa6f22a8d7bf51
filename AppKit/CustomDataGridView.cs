using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A DataGridView with the kits' standard columns, a note painted while it has no rows, and
	/// a load bracket for filling it.
	/// </summary>
	public class CustomDataGridView : DataGridView
	{
		#region Local Data
		private string mEmptyNote = null;
		#endregion

		#region Properties (set by the designer)
		public bool AutoCommitCheckBoxes { get; set; }
		public bool AutoPatchHeaderCellsWithNonBreakingSpaces { get; set; }
		public bool AutoSelectOnRightClick { get; set; }
		public Color BorderColor { get; set; }
		public bool DisplayRowIndeces { get; set; }
		public bool HandleClipboardCommands { get; set; }
		public object ListValueColumn { get; set; }
		public bool RemoveRowsOnDelete { get; set; }
		public bool RemoveSelectedRowsOnDelete { get; set; }
		public StringFormat RowIndexFormat { get; set; }
		public int RowIndexFormatRightMargin { get; set; }
		public bool SupportsFind { get; set; }
		public bool SupportsReplace { get; set; }
		public bool SyncXml { get; set; }
		public string SyncXmlChild { get; set; }
		public bool SyncXmlFromChildValues { get; set; }
		public string SyncXmlRoot { get; set; }
		public bool WithinInit { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Handles a command sent to the table; the plain table handles none.
		/// </summary>
		public virtual bool OnCommand(CommandContext cc)
		{
			return false;
		}

		/// <summary>
		/// Sorts again by the column the table is sorted by, e.g. after rows were added.
		/// </summary>
		public void Resort()
		{
			if (SortedColumn != null)
				Sort(SortedColumn, SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
		}

		public DataGridViewColumn AddStandardTextColumn(string name, string header, bool readOnly)
		{
			return AddColumn(new DataGridViewTextBoxColumn(), name, header, readOnly);
		}

		public DataGridViewColumn AddStandardCheckboxColumn(string name, string header, bool readOnly)
		{
			return AddColumn(new DataGridViewCheckBoxColumn(), name, header, readOnly);
		}

		/// <summary>
		/// An empty last column that takes the width the others leave.
		/// </summary>
		public DataGridViewColumn AddFillerColumn()
		{
			DataGridViewColumn column = AddColumn(new DataGridViewTextBoxColumn(), "", "", true);
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			return column;
		}

		/// <summary>
		/// The number of rows whose check box in the column is ticked.
		/// </summary>
		public int CountCheckedRows(string column)
		{
			int count = 0;
			foreach (DataGridViewRow row in Rows)
				if (Value.GetBooleanValue(row.Cells[column].Value))
					count++;
			return count;
		}

		/// <summary>
		/// The text painted in the table while it has no rows.
		/// </summary>
		public void SetEmptyNote(string note)
		{
			mEmptyNote = note;
			Invalidate();
		}

		public void ResetEmptyNote()
		{
			SetEmptyNote(null);
		}

		/// <summary>
		/// Brackets filling the table, so it lays itself out once.
		/// </summary>
		public void BeginLoad()
		{
			SuspendLayout();
		}

		public void EndLoad()
		{
			ResumeLayout();
			Invalidate();
		}
		#endregion

		#region Protected Functions
		protected virtual bool OnEditCopyCommand(CommandContext cc)
		{
			return false;
		}

		protected virtual bool OnEditCutCommand(CommandContext cc)
		{
			return false;
		}

		protected virtual bool OnEditDeleteCommand(CommandContext cc)
		{
			return false;
		}

		protected virtual bool OnEditPasteCommand(CommandContext cc)
		{
			return false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (mEmptyNote != null && Rows.Count == 0)
				TextRenderer.DrawText(e.Graphics, mEmptyNote, Font, ClientRectangle, SystemColors.GrayText);
		}
		#endregion

		#region Helper Functions
		private DataGridViewColumn AddColumn(DataGridViewColumn column, string name, string header, bool readOnly)
		{
			column.Name = name;
			column.HeaderText = header;
			column.ReadOnly = readOnly;
			Columns.Add(column);
			return column;
		}
		#endregion
	}
}
