using TELTATRO.AppKit;
namespace TELTATRO.CommonDialogsKit
{
	public partial class ManageStylesheetLinksDialog : Dialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.Button mOK;
		private CustomDataGridView mCurrent;
		private System.Windows.Forms.Button mAdd;
		private System.Windows.Forms.Button mRemove;
		private System.Windows.Forms.Panel mLeftPanel;
		private CustomDataGridView mStylesheetsTable;
		private System.Windows.Forms.Button mAddNew;
		private System.Windows.Forms.Button mOpen;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Drawing.StringFormat stringFormat4 = new System.Drawing.StringFormat();
			System.Drawing.StringFormat stringFormat5 = new System.Drawing.StringFormat();
			this.mCancel = new System.Windows.Forms.Button();
			this.mOK = new System.Windows.Forms.Button();
			this.mCurrent = new CustomDataGridView();
			this.mAdd = new System.Windows.Forms.Button();
			this.mRemove = new System.Windows.Forms.Button();
			this.mLeftPanel = new System.Windows.Forms.Panel();
			this.mStylesheetsTable = new CustomDataGridView();
			this.mAddNew = new System.Windows.Forms.Button();
			this.mOpen = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).BeginInit();
			this.mLeftPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mStylesheetsTable)).BeginInit();
			this.SuspendLayout();
			// 
			// mCancel
			// 
			this.mCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel.Location = new System.Drawing.Point(492, 262);
			this.mCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mCancel.Name = "mCancel";
			this.mCancel.Size = new System.Drawing.Size(79, 23);
			this.mCancel.TabIndex = 5;
			this.mCancel.Text = "Cancel";
			// 
			// mOK
			// 
			this.mOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK.Location = new System.Drawing.Point(407, 262);
			this.mOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mOK.Name = "mOK";
			this.mOK.Size = new System.Drawing.Size(79, 23);
			this.mOK.TabIndex = 4;
			this.mOK.Text = "OK";
			// 
			// mCurrent
			// 
			this.mCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mCurrent.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mCurrent.AutoSelectOnRightClick = true;
			this.mCurrent.BackgroundColor = System.Drawing.Color.White;
			this.mCurrent.BorderColor = System.Drawing.Color.DarkGray;
			this.mCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mCurrent.DisplayRowIndeces = false;
			this.mCurrent.HandleClipboardCommands = true;
			this.mCurrent.ListValueColumn = null;
			this.mCurrent.Location = new System.Drawing.Point(0, 0);
			this.mCurrent.Name = "mCurrent";
			this.mCurrent.RemoveRowsOnDelete = false;
			this.mCurrent.RemoveSelectedRowsOnDelete = false;
			stringFormat4.Alignment = System.Drawing.StringAlignment.Far;
			stringFormat4.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat4.LineAlignment = System.Drawing.StringAlignment.Center;
			stringFormat4.Trimming = System.Drawing.StringTrimming.Character;
			this.mCurrent.RowIndexFormat = stringFormat4;
			this.mCurrent.RowIndexFormatRightMargin = 5;
			this.mCurrent.Size = new System.Drawing.Size(250, 244);
			this.mCurrent.SupportsFind = false;
			this.mCurrent.SupportsReplace = false;
			this.mCurrent.SyncXml = false;
			this.mCurrent.SyncXmlChild = "Node";
			this.mCurrent.SyncXmlFromChildValues = false;
			this.mCurrent.SyncXmlRoot = "Root";
			this.mCurrent.TabIndex = 0;
			this.mCurrent.Text = "dataGridView1";
			this.mCurrent.WithinInit = false;
			// 
			// mAdd
			// 
			this.mAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mAdd.Location = new System.Drawing.Point(256, 100);
			this.mAdd.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mAdd.Name = "mAdd";
			this.mAdd.Size = new System.Drawing.Size(31, 23);
			this.mAdd.TabIndex = 1;
			this.mAdd.Text = "<<<";
			// 
			// mRemove
			// 
			this.mRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mRemove.Location = new System.Drawing.Point(257, 127);
			this.mRemove.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mRemove.Name = "mRemove";
			this.mRemove.Size = new System.Drawing.Size(31, 23);
			this.mRemove.TabIndex = 2;
			this.mRemove.Text = ">>>";
			// 
			// mLeftPanel
			// 
			this.mLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.mLeftPanel.Controls.Add(this.mAdd);
			this.mLeftPanel.Controls.Add(this.mRemove);
			this.mLeftPanel.Controls.Add(this.mCurrent);
			this.mLeftPanel.Location = new System.Drawing.Point(12, 12);
			this.mLeftPanel.Name = "mLeftPanel";
			this.mLeftPanel.Size = new System.Drawing.Size(290, 244);
			this.mLeftPanel.TabIndex = 0;
			// 
			// mStylesheetsTable
			// 
			this.mStylesheetsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mStylesheetsTable.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mStylesheetsTable.AutoSelectOnRightClick = true;
			this.mStylesheetsTable.BackgroundColor = System.Drawing.Color.White;
			this.mStylesheetsTable.BorderColor = System.Drawing.Color.DarkGray;
			this.mStylesheetsTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mStylesheetsTable.DisplayRowIndeces = false;
			this.mStylesheetsTable.HandleClipboardCommands = true;
			this.mStylesheetsTable.ListValueColumn = null;
			this.mStylesheetsTable.Location = new System.Drawing.Point(306, 12);
			this.mStylesheetsTable.Name = "mStylesheetsTable";
			this.mStylesheetsTable.RemoveRowsOnDelete = false;
			this.mStylesheetsTable.RemoveSelectedRowsOnDelete = false;
			stringFormat5.Alignment = System.Drawing.StringAlignment.Far;
			stringFormat5.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat5.LineAlignment = System.Drawing.StringAlignment.Center;
			stringFormat5.Trimming = System.Drawing.StringTrimming.Character;
			this.mStylesheetsTable.RowIndexFormat = stringFormat5;
			this.mStylesheetsTable.RowIndexFormatRightMargin = 5;
			this.mStylesheetsTable.Size = new System.Drawing.Size(265, 244);
			this.mStylesheetsTable.SupportsFind = false;
			this.mStylesheetsTable.SupportsReplace = false;
			this.mStylesheetsTable.SyncXml = false;
			this.mStylesheetsTable.SyncXmlChild = "Node";
			this.mStylesheetsTable.SyncXmlFromChildValues = false;
			this.mStylesheetsTable.SyncXmlRoot = "Root";
			this.mStylesheetsTable.TabIndex = 1;
			this.mStylesheetsTable.Text = "dataGridView1";
			this.mStylesheetsTable.WithinInit = false;
			// 
			// mAddNew
			// 
			this.mAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mAddNew.Location = new System.Drawing.Point(308, 262);
			this.mAddNew.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mAddNew.Name = "mAddNew";
			this.mAddNew.Size = new System.Drawing.Size(79, 23);
			this.mAddNew.TabIndex = 3;
			this.mAddNew.Text = "Add...";
			// 
			// mOpen
			// 
			this.mOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mOpen.Location = new System.Drawing.Point(12, 262);
			this.mOpen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mOpen.Name = "mOpen";
			this.mOpen.Size = new System.Drawing.Size(79, 23);
			this.mOpen.TabIndex = 2;
			this.mOpen.Text = "Open File";
			// 
			// ManageStylesheetLinksDialog
			// 
			this.AcceptButton = this.mOK;
			this.CancelButton = this.mCancel;
			this.ClientSize = new System.Drawing.Size(583, 295);
			this.Controls.Add(this.mOpen);
			this.Controls.Add(this.mAddNew);
			this.Controls.Add(this.mStylesheetsTable);
			this.Controls.Add(this.mLeftPanel);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.mCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(403, 331);
			this.Name = "ManageStylesheetLinksDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Stylesheet Links";
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).EndInit();
			this.mLeftPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mStylesheetsTable)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
