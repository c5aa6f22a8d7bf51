namespace TELTATRO.CaptureBatchJobEditorKit
{
    partial class FilesDialogPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Drawing.StringFormat stringFormat4 = new System.Drawing.StringFormat();
            this.mTable = new TELTATRO.AppKit.CustomDataGridView();
            this.mScan = new System.Windows.Forms.Button();
            this.mApply = new System.Windows.Forms.Button();
            this.mSave = new System.Windows.Forms.Button();
            this.mStopWorkers = new System.Windows.Forms.Button();
            this.mBottom = new System.Windows.Forms.Panel();
            this.mAppliedGroup = new System.Windows.Forms.GroupBox();
            this.mSourceGroup = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.mTable)).BeginInit();
            this.mBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTable
            // 
            this.mTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTable.AutoCommitCheckBoxes = false;
            this.mTable.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
            this.mTable.AutoSelectOnRightClick = true;
            this.mTable.BackgroundColor = System.Drawing.Color.White;
            this.mTable.BorderColor = System.Drawing.Color.DarkGray;
            this.mTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mTable.DisplayRowIndeces = false;
            this.mTable.HandleClipboardCommands = true;
            this.mTable.ListValueColumn = null;
            this.mTable.Location = new System.Drawing.Point(13, 42);
            this.mTable.Name = "mTable";
            this.mTable.RemoveRowsOnDelete = false;
            this.mTable.RemoveSelectedRowsOnDelete = false;
            stringFormat4.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat4.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat4.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat4.Trimming = System.Drawing.StringTrimming.Character;
            this.mTable.RowIndexFormat = stringFormat4;
            this.mTable.RowIndexFormatRightMargin = 5;
            this.mTable.Size = new System.Drawing.Size(480, 289);
            this.mTable.SupportsFind = false;
            this.mTable.SupportsReplace = false;
            this.mTable.SyncXml = false;
            this.mTable.SyncXmlChild = "Node";
            this.mTable.SyncXmlFromChildValues = false;
            this.mTable.SyncXmlRoot = "Root";
            this.mTable.TabIndex = 0;
            this.mTable.WithinInit = false;
            // 
            // mScan
            // 
            this.mScan.Location = new System.Drawing.Point(13, 13);
            this.mScan.Name = "mScan";
            this.mScan.Size = new System.Drawing.Size(104, 23);
            this.mScan.TabIndex = 1;
            this.mScan.Text = "1. Scan";
            this.mScan.UseVisualStyleBackColor = true;
            // 
            // mApply
            // 
            this.mApply.Location = new System.Drawing.Point(123, 13);
            this.mApply.Name = "mApply";
            this.mApply.Size = new System.Drawing.Size(104, 23);
            this.mApply.TabIndex = 2;
            this.mApply.Text = "2. Apply Profile";
            this.mApply.UseVisualStyleBackColor = true;
            // 
            // mSave
            // 
            this.mSave.Location = new System.Drawing.Point(233, 13);
            this.mSave.Name = "mSave";
            this.mSave.Size = new System.Drawing.Size(104, 23);
            this.mSave.TabIndex = 3;
            this.mSave.Text = "3. Save Files";
            this.mSave.UseVisualStyleBackColor = true;
            // 
            // mStopWorkers
            // 
            this.mStopWorkers.Location = new System.Drawing.Point(343, 13);
            this.mStopWorkers.Name = "mStopWorkers";
            this.mStopWorkers.Size = new System.Drawing.Size(104, 23);
            this.mStopWorkers.TabIndex = 4;
            this.mStopWorkers.Text = "STOP";
            this.mStopWorkers.UseVisualStyleBackColor = true;
            // 
            // mBottom
            // 
            this.mBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBottom.Controls.Add(this.mAppliedGroup);
            this.mBottom.Controls.Add(this.mSourceGroup);
            this.mBottom.Location = new System.Drawing.Point(13, 337);
            this.mBottom.Name = "mBottom";
            this.mBottom.Size = new System.Drawing.Size(480, 162);
            this.mBottom.TabIndex = 5;
            // 
            // mAppliedGroup
            // 
            this.mAppliedGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mAppliedGroup.Location = new System.Drawing.Point(220, 3);
            this.mAppliedGroup.Name = "mAppliedGroup";
            this.mAppliedGroup.Size = new System.Drawing.Size(257, 156);
            this.mAppliedGroup.TabIndex = 1;
            this.mAppliedGroup.TabStop = false;
            this.mAppliedGroup.Text = "Applied";
            // 
            // mSourceGroup
            // 
            this.mSourceGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSourceGroup.Location = new System.Drawing.Point(3, 3);
            this.mSourceGroup.Name = "mSourceGroup";
            this.mSourceGroup.Size = new System.Drawing.Size(211, 156);
            this.mSourceGroup.TabIndex = 0;
            this.mSourceGroup.TabStop = false;
            this.mSourceGroup.Text = "Source";
            // 
            // FilesDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(505, 511);
            this.Controls.Add(this.mBottom);
            this.Controls.Add(this.mStopWorkers);
            this.Controls.Add(this.mSave);
            this.Controls.Add(this.mApply);
            this.Controls.Add(this.mScan);
            this.Controls.Add(this.mTable);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(331, 292);
            this.Name = "FilesDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Apply";
            ((System.ComponentModel.ISupportInitialize)(this.mTable)).EndInit();
            this.mBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AppKit.CustomDataGridView	mTable;
        private System.Windows.Forms.Button mScan;
        private System.Windows.Forms.Button mApply;
        private System.Windows.Forms.Button mSave;
        private System.Windows.Forms.Button mStopWorkers;
		private System.Windows.Forms.Panel mBottom;
		private System.Windows.Forms.GroupBox mSourceGroup;
		private System.Windows.Forms.GroupBox mAppliedGroup;
		private CoreKit.UrlList mFiles;
		ImageViewerKit.ImagePaneView mAppliedView;
		ImageViewerKit.ImagePaneView mSourceView;
    }
}
