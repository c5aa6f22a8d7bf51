using System.IO;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// An editor of an XML document shown as pages of properties (an embedded PropertiesDialog),
	/// with a tool strip above. A page's change sets the property at once and marks the document
	/// modified; Save writes the document back.
	/// </summary>
	public class PropertiesEditor : Editor, IPropertyTarget
	{
		#region Local Data
		protected XmlDocument mDocument = null;
		private PropertiesDialog mPropertiesDialog = null;
		private ToolStrip mToolStrip = null;
		private IUrl mCurrentOriginalUrl = null;
		private int mModified = 0;
		private bool mPagesHooked = false;
		#endregion

		#region Properties
		public XmlDocument Document
		{
			get { return mDocument; }
			set { mDocument = value; }
		}

		public PropertiesDialog PropertiesDialog
		{
			get { return mPropertiesDialog; }
		}

		/// <summary>
		/// The location the document was opened from (CurrentUrl changes on a rename until Save).
		/// </summary>
		public IUrl CurrentOriginalUrl
		{
			get { return mCurrentOriginalUrl; }
			set { mCurrentOriginalUrl = value; }
		}

		/// <summary>
		/// The number of changes since the document was opened or saved.
		/// </summary>
		public int Modified
		{
			get { return mModified; }
		}

		/// <summary>
		/// The tab shown first.
		/// </summary>
		public string StartupPage { get; set; }

		public string HelpSystemCSHID { get; set; }

		/// <summary>
		/// Titles show the file name without its extension.
		/// </summary>
		public bool HideExtension { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Builds the tool strip and the pages; StartUpUrl is opened once Init has returned. The
		/// pages show values from the first Open on.
		/// </summary>
		public override void Init()
		{
			base.Init();
			mToolStrip = new ToolStrip();
			mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			BuildStandardToolStripItems(mToolStrip);
			mPropertiesDialog = new PropertiesDialog();
			mPropertiesDialog.TopLevel = false;
			mPropertiesDialog.FormBorderStyle = FormBorderStyle.None;
			mPropertiesDialog.Dock = DockStyle.Fill;
			mPropertiesDialog.OKButton.Parent.Visible = false;
			LoadPropertyPages();
			Controls.Add(mPropertiesDialog);
			Controls.Add(mToolStrip);
			InitEmbeddedCapabilities();
			mPropertiesDialog.Show();
			if (StartupPage != null && mPropertiesDialog.TabSheet.TabPages.ContainsKey(StartupPage))
				mPropertiesDialog.TabSheet.SelectedTab = mPropertiesDialog.TabSheet.TabPages[StartupPage];
			mToolStrip.VisibleChanged += delegate { Command.UpdateItems(mToolStrip.Items); };
			mPropertiesDialog.TabSheet.Deselecting += delegate(object s, TabControlCancelEventArgs e) { e.Cancel = !mPropertiesDialog.ValidatePages(e.TabPage); };
		}

		/// <summary>
		/// Writes the document to CurrentUrl (asking where when there is none), once the pages
		/// accept their input.
		/// </summary>
		public override bool Save()
		{
			if (mDocument == null || !mPropertiesDialog.ValidatePages(null))
				return false;
			if (CurrentUrl == null && !AskForSaveUrl(null))
				return false;
			mDocument.Save(CurrentUrl.ToFileSystemPath());
			mModified = 0;
			UpdateTitle();
			return true;
		}

		/// <summary>
		/// Asks whether to save a modified document before another is opened: No when it is not
		/// modified.
		/// </summary>
		public DialogResult SaveBeforeOpen()
		{
			if (mModified == 0)
				return DialogResult.No;
			UA.Format("Do you want to save the changes to {0}?", CurrentUrl != null ? CurrentUrl.GetFileName() : TypeLabel);
			return UA.ConfirmYesNoCancel();
		}

		public override DialogResult SaveBeforeClose()
		{
			return SaveBeforeOpen();
		}

		public void AddRecentFile(IUrl url)
		{
			using (Registry reg = new Registry(Registry.Shared, RegistryRoot))
				reg.Set("RecentFile", url.ToString());
		}

		/// <summary>
		/// File ▸ Save, sent to the focused pane's editor, saves the document (a document's editor is
		/// saved by the main window, which renames its tab).
		/// </summary>
		public override bool OnCommand(CommandContext cc)
		{
			if (cc.Command is FileSaveCommand && ((IPaneView)this).Pane != null)
			{
				if (!cc.InUpdate)
					Save();
				return true;
			}
			return base.OnCommand(cc);
		}

		public virtual object TryGetProperty(PropertyPath path, object defValue)
		{
			return defValue;
		}

		public virtual void SetProperty(PropertyPath path, object value)
		{
		}

		public virtual object GetDefaultValue(PropertyPath path, object defValue)
		{
			return defValue;
		}

		public virtual void OnFileRenamedOutside(RenamedEventArgs e)
		{
		}

		public virtual void OnMainThreadFileSetEvent(FileSetEventArgs e)
		{
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// Reads the XML document at the location.
		/// </summary>
		protected override void Open1(IUrl url)
		{
			base.Open1(url);
			XmlDocument doc = new XmlDocument();
			doc.Load(url.ToFileSystemPath());
			mDocument = doc;
			mCurrentOriginalUrl = CurrentUrl;
			mModified = 0;
		}

		/// <summary>
		/// Shows the opened document's values on the pages.
		/// </summary>
		protected override void OnOpened()
		{
			base.OnOpened();
			if (mPropertiesDialog != null)
			{
				mPropertiesDialog.LoadFromTarget(this, !mPagesHooked);
				mPagesHooked = true;
			}
			UpdateTitle();
		}

		/// <summary>
		/// Adds the pages to PropertiesDialog.
		/// </summary>
		protected virtual void LoadPropertyPages()
		{
		}

		/// <summary>
		/// Called from Init, for what the editor offers when it fills a pane.
		/// </summary>
		protected virtual void InitEmbeddedCapabilities()
		{
		}
		#endregion

		#region Internal Functions
		/// <summary>
		/// A page changed a property.
		/// </summary>
		internal void MarkModified()
		{
			mModified++;
			UpdateTitle();
		}
		#endregion

		#region Helper Functions
		private void UpdateTitle()
		{
			Pane pane = ((IPaneView)this).Pane;
			if (pane != null && HasDynamicTitle())
				pane.Title = ComputeTitle();
			if (mToolStrip != null)
				Command.UpdateItems(mToolStrip.Items);
		}
		#endregion
	}
}
