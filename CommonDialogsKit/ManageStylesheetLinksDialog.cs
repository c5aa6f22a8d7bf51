/*
 * Lets the user edit a list of stylesheet links. The left grid shows the links in mLinkList, and
 * the right grid lists stylesheets collected from the provider. Each row keeps its Url in the Tag
 * of its first cell: the buttons read that Tag to decide whether they are enabled, and the actions
 * read it to find their Url. StylesheetProvider, SourceUrl and LinkList must be set before
 * OnDialogInit runs, because it fills both grids from them. The caller reads the edited list back
 * through LinkList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.XmlKit;
using TELTATRO.CoreKit;
using TELTATRO.CommonInterfacesKit;

namespace TELTATRO.CommonDialogsKit
{
	public partial class ManageStylesheetLinksDialog: Dialog
	{
		/// <summary>
		/// AddLinks and RemoveLinks change this list in place. The left grid only shows its
		/// contents after LoadCurrent runs.
		/// </summary>
		private UrlList mLinkList = new UrlList();
		private CustomSplitContainer mSplitter;
		private IStylesheetProvider	mProvider;
		private IUrl mSourceUrl;

		public ManageStylesheetLinksDialog(): base()
		{
			InitializeComponent();

			this.HelpSystemCSHID = "Stylesheet_Links_Dialog";
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			mOpen.Text = DialogStrings.Get(14, "Open File");
			this.Text = DialogStrings.Get(15, "Stylesheet Links");

			this.mCancel.Text = SharedStrings.DialogCancel;
			this.mOK.Text = SharedStrings.DialogOK;
			this.mAddNew.Text = DialogStrings.Get(13, "Add...");
		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);

			this.mCurrent.BackgroundColor = Color.White;
			this.mCurrent.GridColor = Color.White;
			this.mStylesheetsTable.BackgroundColor = Color.White;
			this.mStylesheetsTable.GridColor = Color.White;

			mSplitter = WrapInVerticalSplitter(mLeftPanel, mStylesheetsTable);

			this.mCurrent.AllowUserToAddRows = false;
			this.mCurrent.AllowUserToDeleteRows = false;
			this.mCurrent.AllowUserToOrderColumns = false;
			this.mCurrent.AllowUserToResizeColumns = true;
			this.mCurrent.AllowUserToResizeRows = false;
			this.mCurrent.MultiSelect = true;
			this.mCurrent.RowHeadersVisible = false;
			this.mCurrent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
			c1.Name = "Links";
			c1.HeaderText = DialogStrings.Get(1, "Current Links");
			c1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c1.Resizable = DataGridViewTriState.False;
			c1.ReadOnly = true;
			this.mCurrent.Columns.Add(c1);

			DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
			c2.Name = "Path";
			c2.HeaderText = DialogStrings.Get(2, "Path");
			c2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c2.Resizable = DataGridViewTriState.True;
			c2.ReadOnly = true;
			this.mCurrent.Columns.Add(c2);

			// This Fill column takes up the leftover width, so the two columns before it can stay
			// sized to their content.
			DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
			c3.Name = "Filler";
			c3.HeaderText = "";
			c3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			c3.Resizable = DataGridViewTriState.False;
			c3.ReadOnly = true;
			this.mCurrent.Columns.Add(c3);

			this.mStylesheetsTable.AllowUserToAddRows = false;
			this.mStylesheetsTable.AllowUserToDeleteRows = false;
			this.mStylesheetsTable.AllowUserToOrderColumns = false;
			this.mStylesheetsTable.AllowUserToResizeColumns = true;
			this.mStylesheetsTable.AllowUserToResizeRows = false;
			this.mStylesheetsTable.MultiSelect = true;
			this.mStylesheetsTable.RowHeadersVisible = false;
			this.mStylesheetsTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// A double-click on the stylesheet table goes through OnControlClicked, as the add
			// button does, so the PreviewMode check still applies.
			this.mStylesheetsTable.DoubleClick += delegate(object s, EventArgs a) {
													OnControlClicked(mAdd);
													};

			DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
			c4.Name = "Stylesheets";
			c4.HeaderText = DialogStrings.Get(3, "Stylesheets");
			c4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c4.Resizable = DataGridViewTriState.True;
			c4.ReadOnly = true;
			this.mStylesheetsTable.Columns.Add(c4);

			DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
			c5.Name = "Path";
			c5.HeaderText = DialogStrings.Get(2, "Path");
			c5.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c5.Resizable = DataGridViewTriState.True;
			c5.ReadOnly = true;
			this.mStylesheetsTable.Columns.Add(c5);

			DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
			c6.Name = "Filler";
			c6.HeaderText = "";
			c6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			c6.Resizable = DataGridViewTriState.False;
			c6.ReadOnly = true;
			this.mStylesheetsTable.Columns.Add(c6);

			// Both grids are filled only after their columns exist. Unless the dialog is in
			// PreviewMode, LoadStylesheets calls the provider.
			LoadCurrent();
			LoadStylesheets();
		}
		
		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);

			// Only the first selected row is checked, and it must carry a Url Tag. The placeholder
			// row has no Tag, so selecting it leaves add disabled.
			mAdd.Enabled = this.mStylesheetsTable.SelectedRows.Count > 0 && this.mStylesheetsTable.SelectedRows[0].Cells[0].Tag != null;
			mRemove.Enabled = this.mCurrent.SelectedRows.Count > 0 && this.mCurrent.SelectedRows[0].Cells[0].Tag != null;
			mOpen.Enabled = this.mCurrent.SelectedRows.Count > 0 && this.mCurrent.SelectedRows[0].Cells[0].Tag != null;
		}

		protected override void OnSelectedIndexChanged(Control c)
		{
			if (c == this.mStylesheetsTable)
			{
				return;
			}

			base.OnSelectedIndexChanged(c);
		}

		protected override bool OnControlClicked(Control c)
		{
			// In PreviewMode none of the four actions runs. Those clicks fall through to the base
			// handler, as clicks on other controls do.
			if (!this.PreviewMode)
			{
				if (c == mAdd)
				{
					AddLinks();
					return true;
				}
				if (c == mRemove)
				{
					RemoveLinks();
					return true;
				}
				if (c == mAddNew)
				{
					AddNewStylesheet();
					return true;
				}
				if (c == mOpen)
				{
					OpenFile();
					return true;
				}
			}

			return base.OnControlClicked(c);
		}

		protected void LoadCurrent()
		{
			// The grid is cleared first so that reloading after an add or remove does not leave
			// duplicate rows.
			this.ClearList(this.mCurrent);

			foreach (Url u in this.mLinkList)
			{
				this.mCurrent.Rows.Add(u.Name, u.ToFolder().ToFileSystemPath());
				// The new row is the last one, at index Count-1. Its Url is stored in that row's
				// first cell so that RemoveLinks, OpenFile and OnUpdateUI can find it.
				this.mCurrent.Rows[this.mCurrent.Rows.Count-1].Cells[0].Tag = u;
			}
		}

		protected void LoadStylesheets()
		{
			UrlList l = new UrlList();
			if (!this.PreviewMode)
			{
				// In PreviewMode the provider is not called, so l stays empty and only the
				// placeholder row is shown.
				this.mProvider.CollectNonTableStylesheets(l);
			}

			this.mStylesheetsTable.Rows.Clear();
			foreach (Url u in l)
			{
				// Any stylesheet equal to SourceUrl is left out, so it never appears as a choice.
				if (!u.Equals(this.SourceUrl))
				{
					this.mStylesheetsTable.Rows.Add(u.Name, u.ToFolder().ToFileSystemPath());
					this.mStylesheetsTable.Rows[this.mStylesheetsTable.Rows.Count-1].Cells[0].Tag = u;
				}
			}
			if (this.mStylesheetsTable.Rows.Count == 0)
			{
				// This placeholder has no Tag, so AddLinks skips it and OnUpdateUI keeps add
				// disabled.
				this.mStylesheetsTable.Rows.Add(DialogStrings.Get(5, "(there are no stylesheets)"), null);
			}
		}

		protected void AddLinks()
		{
			foreach (DataGridViewRow r in this.mStylesheetsTable.SelectedRows)
			{
				Url u = r.Cells[0].Tag as Url;
				// Rows without a Url Tag, such as the placeholder, are skipped.
				if (u != null)
				{
					this.mLinkList.AddUnique(u);
				}
			}

			// The left grid is rebuilt from mLinkList and the button states are refreshed, because
			// the rows have been replaced.
			LoadCurrent();
			OnUpdateUI(this.mCurrent);
			return;
		}

		protected void RemoveLinks()
		{
			foreach (DataGridViewRow r in this.mCurrent.SelectedRows)
			{
				Url u = r.Cells[0].Tag as Url;
				if (u != null)
				{
					this.mLinkList.RemoveEqual(u);
				}
			}

			LoadCurrent();
			OnUpdateUI(this.mCurrent);
			return;
		}

		protected void AddNewStylesheet()
		{
			// A null result leaves both grids unchanged. Otherwise only the stylesheet list is
			// reloaded, and the new stylesheet is not linked to the document.
			IUrl u = this.mProvider.RunAddStylesheetDialog(this);

			if (u != null)
			{
				LoadStylesheets();

				OnUpdateUI(this.mCurrent);
			}
		}

		protected void OpenFile()
		{
			foreach (DataGridViewRow r in this.mCurrent.SelectedRows)
			{
				Url u = r.Cells[0].Tag as Url;
				if (u != null)
				{
					// One open command is sent for each selected row that has a Url. Caller is
					// cast with as, so a Caller that is not an IResponder is passed as null.
					FileOpenThisFileCommand c = new FileOpenThisFileCommand(u);
					
					CommandRouter.TryInvoke(this.Caller as IResponder, this, c);
				}
			}
		}

		public CommonInterfacesKit.IStylesheetProvider StylesheetProvider
		{
			get { return this.mProvider; }
			set { this.mProvider = value; }
		}

		public TELTATRO.CoreKit.IUrl SourceUrl
		{
			get { return this.mSourceUrl; }
			set { this.mSourceUrl = value; }
		}

		/// <summary>
		/// Setting this property does not refresh the left grid. Set it before the dialog
		/// initializes, and read it back after the dialog closes to get the edited links.
		/// </summary>
		public TELTATRO.CoreKit.UrlList LinkList
		{
			get { return this.mLinkList; }
			set { this.mLinkList = value; }
		}
	}
}
