/*
 * Edits a list of linked page layouts in two tables. The left table lists LinkList; the right
 * lists the layouts the provider reports, except SourceUrl. OnDialogInit builds the columns and
 * fills both tables. The arrow buttons change LinkList and rebuild the left table, Add... runs the
 * provider's creation dialog and rebuilds the right one, and Open File sends an open command for
 * each selected link. OnUpdateUI enables the buttons from the first selected row of each table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.CoreKit;
using TELTATRO.AppKit;
using TELTATRO.CommonInterfacesKit;

namespace TELTATRO.CommonDialogsKit
{
	public class ManagePageLayoutLinksDialog : Dialog
	{
		/// <summary>
		/// Set by WrapInVerticalSplitter in OnDialogInit, which wraps the left panel and the
		/// available table.
		/// </summary>
		private CustomSplitContainer mSplitter;
		/// <summary>
		/// Called by LoadPageLayouts and AddNewPageLayout outside preview mode, so it must be set
		/// before the dialog initialises.
		/// </summary>
		private IPageLayoutProvider mProvider;
		/// <summary>
		/// Compared with each provided layout by LoadPageLayouts.
		/// </summary>
		private IUrl mSourceUrl;
		public IPageLayoutProvider PageLayoutProvider
		{
			get { return mProvider; }
			set { mProvider = value; }
		}

		public IUrl SourceUrl
		{
			get { return mSourceUrl; }
			set { mSourceUrl = value; }
		}

		/// <summary>
		/// This list is edited in place by Add and Remove. Set it before the dialog is initialised,
		/// because OnDialogInit loads it into the table.
		/// </summary>
		public UrlList LinkList
		{
			get { return mLinkList; }
			set { mLinkList = value; }
		}

		private UrlList mLinkList = new UrlList();

		public ManagePageLayoutLinksDialog()
		{
			InitializeComponent();
			HelpSystemCSHID = "PageLayout_Links_Dialog";
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			mOpen.Text = DialogStrings.Get(14, "Open File");
			Text = DialogStrings.Get(22, "Page Layout Links");
			mCancel.Text = SharedStrings.DialogCancel;
			mOK.Text = SharedStrings.DialogOK;
			mAddNew.Text = DialogStrings.Get(13, "Add...");
		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);

			// Set again here, with grid colours matching the white background so the grid lines do
			// not show.
			mCurrent.BackgroundColor = Color.White;
			mCurrent.GridColor = Color.White;
			mStylesheetsTable.BackgroundColor = Color.White;
			mStylesheetsTable.GridColor = Color.White;

			mSplitter = WrapInVerticalSplitter( mLeftPanel, mStylesheetsTable );

			// Rows come only from LoadCurrent; users cannot add or delete them in the grid, so
			// LinkList and the table stay in step.
			mCurrent.AllowUserToAddRows = false;
			mCurrent.AllowUserToDeleteRows = false;
			mCurrent.AllowUserToOrderColumns = false;
			mCurrent.AllowUserToResizeColumns = true;
			mCurrent.AllowUserToResizeRows = false;
			mCurrent.MultiSelect = true;
			mCurrent.RowHeadersVisible = false;
			mCurrent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			DataGridViewTextBoxColumn xLinksColumn = new DataGridViewTextBoxColumn();
			xLinksColumn.Name = "Links";
			xLinksColumn.HeaderText = DialogStrings.Get(1, "Current Links");
			// Links is sized to its cells and cannot be dragged wider; Path can.
			xLinksColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			xLinksColumn.Resizable = DataGridViewTriState.False;
			xLinksColumn.ReadOnly = true;
			mCurrent.Columns.Add( xLinksColumn );

			DataGridViewTextBoxColumn xPathColumn = new DataGridViewTextBoxColumn();
			xPathColumn.Name = "Path";
			xPathColumn.HeaderText = DialogStrings.Get(2, "Path");
			xPathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			xPathColumn.Resizable = DataGridViewTriState.True;
			xPathColumn.ReadOnly = true;
			mCurrent.Columns.Add( xPathColumn );

			// The Fill column takes up the remaining width, so the sized columns keep their
			// widths.
			DataGridViewTextBoxColumn xFillerColumn = new DataGridViewTextBoxColumn();
			xFillerColumn.Name = "Filler";
			xFillerColumn.HeaderText = "";
			xFillerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			xFillerColumn.Resizable = DataGridViewTriState.False;
			xFillerColumn.ReadOnly = true;
			mCurrent.Columns.Add( xFillerColumn );

			// Same settings as the left table, so both tables behave alike under selection.
			mStylesheetsTable.AllowUserToAddRows = false;
			mStylesheetsTable.AllowUserToDeleteRows = false;
			mStylesheetsTable.AllowUserToOrderColumns = false;
			mStylesheetsTable.AllowUserToResizeColumns = true;
			mStylesheetsTable.AllowUserToResizeRows = false;
			mStylesheetsTable.MultiSelect = true;
			mStylesheetsTable.RowHeadersVisible = false;
			mStylesheetsTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Double-click goes through the same handler as the Add button, so it keeps the
			// preview-mode check and skips rows without a Url.
			mStylesheetsTable.DoubleClick += delegate(object sender, EventArgs evt)
			{
				OnControlClicked( mAdd );
			};

			DataGridViewTextBoxColumn xNameColumn = new DataGridViewTextBoxColumn();
			xNameColumn.Name = "Files";
			xNameColumn.HeaderText = DialogStrings.Get(21, "Page Layouts in the Project");
			xNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			xNameColumn.Resizable = DataGridViewTriState.True;
			xNameColumn.ReadOnly = true;
			mStylesheetsTable.Columns.Add( xNameColumn );

			DataGridViewTextBoxColumn xPColumn = new DataGridViewTextBoxColumn();
			xPColumn.Name = "Path";
			xPColumn.HeaderText = DialogStrings.Get(2, "Path");
			xPColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			xPColumn.Resizable = DataGridViewTriState.True;
			xPColumn.ReadOnly = true;
			mStylesheetsTable.Columns.Add( xPColumn );

			DataGridViewTextBoxColumn xFColumn = new DataGridViewTextBoxColumn();
			xFColumn.Name = "Filler";
			xFColumn.HeaderText = "";
			xFColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			xFColumn.Resizable = DataGridViewTriState.False;
			xFColumn.ReadOnly = true;
			mStylesheetsTable.Columns.Add( xFColumn );

			// Both loads run after the columns are added, because Rows.Add with cell values needs
			// existing columns.
			LoadCurrent();
			LoadPageLayouts();
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);

			// Only the first selected row is checked. A null Tag marks the placeholder row, which
			// must never enable Add.
			mAdd.Enabled = ( mStylesheetsTable.SelectedRows.Count > 0 && mStylesheetsTable.SelectedRows[0].Cells[0].Tag != null );
			// Remove and Open share one test, so they are enabled and disabled together.
			mRemove.Enabled = ( mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[0].Cells[0].Tag != null );
			mOpen.Enabled = ( mCurrent.SelectedRows.Count > 0 && mCurrent.SelectedRows[0].Cells[0].Tag != null );
		}

		protected override void OnSelectedIndexChanged(Control c)
		{
			// Selection changes in the available table skip the base handling entirely.
			if( c == mStylesheetsTable )
			{
				return;
			}

			base.OnSelectedIndexChanged(c);
		}

		protected override bool OnControlClicked(Control c)
		{
			// In preview mode none of these buttons act here; the click is passed to the base
			// dialog.
			if( !PreviewMode )
			{
				if( c == mAdd )
				{
					AddLinks();
					return true;
				}
				else
				if( c == mRemove )
				{
					RemoveLinks();
					return true;
				}
				else
				if( c == mAddNew )
				{
					AddNewPageLayout();
					return true;
				}
				else
				if( c == mOpen )
				{
					OpenFile();
					return true;
				}
			}

			return base.OnControlClicked(c);
		}

		protected void LoadCurrent()
		{
			ClearList(mCurrent);

			// Rows follow LinkList order; each row puts the name in Links and the folder in Path,
			// leaving Filler empty.
			foreach( Url x in mLinkList )
			{
				mCurrent.Rows.Add( x.Name, x.ToFolder().ToFileSystemPath() );
				// Each row keeps its Url in the first cell's Tag. Add, Remove and Open read it
				// back from there, never from the displayed text.
				mCurrent.Rows[ mCurrent.Rows.Count - 1 ].Cells[0].Tag = x;
			}
		}

		protected void LoadPageLayouts()
		{
			// A new list is built on every call, so the table never keeps layouts the provider no
			// longer reports.
			UrlList xLayouts = new UrlList();

			// In preview mode the provider is never queried, so it may be unset; the list then
			// shows only the placeholder row.
			if( !PreviewMode )
			{
				mProvider.CollectPageLayouts( xLayouts );
			}

			mStylesheetsTable.Rows.Clear();

			foreach( Url x in xLayouts )
			{
				// The layout being edited is left out of the available list, so it can never be
				// offered as a link to itself.
				if( x.Equals(SourceUrl) )
				{
					continue;
				}

				mStylesheetsTable.Rows.Add( x.Name, x.ToFolder().ToFileSystemPath() );
				mStylesheetsTable.Rows[ mStylesheetsTable.Rows.Count - 1 ].Cells[0].Tag = x;
			}

			if( mStylesheetsTable.Rows.Count == 0 )
			{
				// The placeholder row has no Tag, which keeps Add disabled while it is selected
				// and makes AddLinks skip it.
				mStylesheetsTable.Rows.Add( DialogStrings.Get(23, "(there are no page layouts)"), null );
			}
		}

		protected void AddLinks()
		{
			// The loop changes only mLinkList, not the table, so the selected rows stay valid
			// until LoadCurrent runs.
			foreach( DataGridViewRow xR in mStylesheetsTable.SelectedRows )
			{
				Url x = xR.Cells[0].Tag as Url;
				if( x != null )
				{
					// AddUnique keeps the same layout from being linked twice when it is added
					// again.
					mLinkList.AddUnique(x);
				}
			}

			// The whole table is rebuilt from the list, which drops the current selection before
			// the buttons are updated.
			LoadCurrent();
			OnUpdateUI(mCurrent);
		}

		protected void RemoveLinks()
		{
			// As in AddLinks, the table is left alone inside the loop and rebuilt once afterwards.
			foreach( DataGridViewRow xR in mCurrent.SelectedRows )
			{
				Url x = xR.Cells[0].Tag as Url;
				if( x != null )
				{
					// Removal matches by equality, so every equal entry is affected, not just the
					// one in this row.
					mLinkList.RemoveEqual(x);
				}
			}

			LoadCurrent();
			OnUpdateUI(mCurrent);
		}

		protected void AddNewPageLayout()
		{
			// On a null result both tables stay as they are.
			IUrl x = mProvider.RunAddPageLayoutDialog(this);
			if( x != null )
			{
				// Only the available list is refreshed. A newly created layout is not linked until
				// the user adds it.
				LoadPageLayouts();
				OnUpdateUI(mCurrent);
			}
		}

		protected void OpenFile()
		{
			// Opening changes neither LinkList nor either table.
			foreach( DataGridViewRow xR in mCurrent.SelectedRows )
			{
				Url x = xR.Cells[0].Tag as Url;
				if( x != null )
				{
					Command xC = new FileOpenThisFileCommand( x );
					// One open command is sent for each selected link.
					CommandRouter.TryInvoke(Caller as IResponder, this, xC);
				}
			}
		}

		/// <summary>
		/// This method is overridden to dispose the components created using
		/// the GUI designer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on explicit disposal, not on the finalizer
			// path; the base then releases the form.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private IContainer components = null;

		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required by the gui designer and must not be modified by the
		/// code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
			System.Drawing.StringFormat stringFormat2 = new System.Drawing.StringFormat();
			this.mCancel = new System.Windows.Forms.Button();
			this.mOK = new System.Windows.Forms.Button();
			this.mCurrent = new TELTATRO.AppKit.CustomDataGridView();
			this.mAdd = new System.Windows.Forms.Button();
			this.mRemove = new System.Windows.Forms.Button();
			this.mLeftPanel = new System.Windows.Forms.Panel();
			this.mStylesheetsTable = new TELTATRO.AppKit.CustomDataGridView();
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
			this.mCancel.Location = new System.Drawing.Point( 492, 262 );
			this.mCancel.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 1 );
			this.mCancel.Name = "mCancel";
			this.mCancel.Size = new System.Drawing.Size( 79, 23 );
			this.mCancel.TabIndex = 5;
			this.mCancel.Text = "Cancel";
			// 
			// mOK
			// 
			this.mOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK.Location = new System.Drawing.Point( 407, 262 );
			this.mOK.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 1 );
			this.mOK.Name = "mOK";
			this.mOK.Size = new System.Drawing.Size( 79, 23 );
			this.mOK.TabIndex = 4;
			this.mOK.Text = "OK";
			// 
			// mCurrent
			// 
			this.mCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mCurrent.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mCurrent.AutoSelectOnRightClick = true;
			this.mCurrent.BackgroundColor = System.Drawing.Color.White;
			this.mCurrent.BorderColor = System.Drawing.Color.DarkGray;
			this.mCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mCurrent.DisplayRowIndeces = false;
			this.mCurrent.HandleClipboardCommands = true;
			this.mCurrent.ListValueColumn = null;
			this.mCurrent.Location = new System.Drawing.Point( 0, 0 );
			this.mCurrent.Name = "mCurrent";
			this.mCurrent.RemoveRowsOnDelete = false;
			this.mCurrent.RemoveSelectedRowsOnDelete = false;
			stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
			stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
			stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
			this.mCurrent.RowIndexFormat = stringFormat1;
			this.mCurrent.RowIndexFormatRightMargin = 5;
			this.mCurrent.Size = new System.Drawing.Size( 250, 244 );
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
			this.mAdd.Location = new System.Drawing.Point( 256, 100 );
			this.mAdd.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 1 );
			this.mAdd.Name = "mAdd";
			this.mAdd.Size = new System.Drawing.Size( 31, 23 );
			this.mAdd.TabIndex = 1;
			this.mAdd.Text = "<<<";
			// 
			// mRemove
			// 
			this.mRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mRemove.Location = new System.Drawing.Point( 257, 127 );
			this.mRemove.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 1 );
			this.mRemove.Name = "mRemove";
			this.mRemove.Size = new System.Drawing.Size( 31, 23 );
			this.mRemove.TabIndex = 2;
			this.mRemove.Text = ">>>";
			// 
			// mLeftPanel
			// 
			this.mLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.mLeftPanel.Controls.Add( this.mAdd );
			this.mLeftPanel.Controls.Add( this.mRemove );
			this.mLeftPanel.Controls.Add( this.mCurrent );
			this.mLeftPanel.Location = new System.Drawing.Point( 12, 12 );
			this.mLeftPanel.Name = "mLeftPanel";
			this.mLeftPanel.Size = new System.Drawing.Size( 290, 244 );
			this.mLeftPanel.TabIndex = 0;
			// 
			// mStylesheetsTable
			// 
			this.mStylesheetsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mStylesheetsTable.AutoPatchHeaderCellsWithNonBreakingSpaces = true;
			this.mStylesheetsTable.AutoSelectOnRightClick = true;
			this.mStylesheetsTable.BackgroundColor = System.Drawing.Color.White;
			this.mStylesheetsTable.BorderColor = System.Drawing.Color.DarkGray;
			this.mStylesheetsTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mStylesheetsTable.DisplayRowIndeces = false;
			this.mStylesheetsTable.HandleClipboardCommands = true;
			this.mStylesheetsTable.ListValueColumn = null;
			this.mStylesheetsTable.Location = new System.Drawing.Point( 306, 12 );
			this.mStylesheetsTable.Name = "mStylesheetsTable";
			this.mStylesheetsTable.RemoveRowsOnDelete = false;
			this.mStylesheetsTable.RemoveSelectedRowsOnDelete = false;
			stringFormat2.Alignment = System.Drawing.StringAlignment.Far;
			stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat2.LineAlignment = System.Drawing.StringAlignment.Center;
			stringFormat2.Trimming = System.Drawing.StringTrimming.Character;
			this.mStylesheetsTable.RowIndexFormat = stringFormat2;
			this.mStylesheetsTable.RowIndexFormatRightMargin = 5;
			this.mStylesheetsTable.Size = new System.Drawing.Size( 265, 244 );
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
			this.mAddNew.Location = new System.Drawing.Point( 308, 262 );
			this.mAddNew.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 1 );
			this.mAddNew.Name = "mAddNew";
			this.mAddNew.Size = new System.Drawing.Size( 79, 23 );
			this.mAddNew.TabIndex = 3;
			this.mAddNew.Text = "Add...";
			// 
			// mOpen
			// 
			this.mOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mOpen.Location = new System.Drawing.Point( 12, 262 );
			this.mOpen.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 1 );
			this.mOpen.Name = "mOpen";
			this.mOpen.Size = new System.Drawing.Size( 104, 23 );
			this.mOpen.TabIndex = 2;
			this.mOpen.Text = "Open File";
			// 
			// ManagePageLayoutLinksDialog
			// 
			this.AcceptButton = this.mOK;
			this.CancelButton = this.mCancel;
			this.ClientSize = new System.Drawing.Size( 583, 295 );
			this.Controls.Add( this.mOpen );
			this.Controls.Add( this.mAddNew );
			this.Controls.Add( this.mStylesheetsTable );
			this.Controls.Add( this.mLeftPanel );
			this.Controls.Add( this.mOK );
			this.Controls.Add( this.mCancel );
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 426, 331 );
			this.Name = "ManagePageLayoutLinksDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Stylesheet Links";
			((System.ComponentModel.ISupportInitialize)(this.mCurrent)).EndInit();
			this.mLeftPanel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mStylesheetsTable)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// OK and Cancel close the dialog through the DialogResult values set in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.Button mOK;
		/// <summary>
		/// Left table of current links, inside mLeftPanel with mAdd and mRemove.
		/// </summary>
		private TELTATRO.AppKit.CustomDataGridView mCurrent;
		/// <summary>
		/// Labelled &lt;&lt;&lt;; copies the selected available layouts into LinkList.
		/// </summary>
		private System.Windows.Forms.Button mAdd;
		/// <summary>
		/// Labelled &gt;&gt;&gt;; removes the selected links from LinkList.
		/// </summary>
		private System.Windows.Forms.Button mRemove;
		/// <summary>
		/// Holds mCurrent and the arrow buttons; the splitter wraps it.
		/// </summary>
		private System.Windows.Forms.Panel mLeftPanel;
		/// <summary>
		/// Right table of available page layouts.
		/// </summary>
		private TELTATRO.AppKit.CustomDataGridView mStylesheetsTable;
		/// <summary>
		/// Add...: asks the provider to create a layout, then refreshes the right table.
		/// </summary>
		private System.Windows.Forms.Button mAddNew;
		/// <summary>
		/// Open File: sends an open command for each selected link.
		/// </summary>
		private System.Windows.Forms.Button mOpen;
	}
}
