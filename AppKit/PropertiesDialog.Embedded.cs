using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The part of PropertiesDialog used when it is embedded in a PropertiesEditor: the pages show
	/// and set the editor's properties, an optional bottom page sits under the tabs.
	/// </summary>
	public partial class PropertiesDialog
	{
		#region Local Data
		private Dialog mBottomPage = null;
		private DialogSplitter mSplitter = null;
		#endregion

		#region Properties
		public TabSheet TabSheet
		{
			get { return mTabs; }
		}

		/// <summary>
		/// A page shown under the tabs whichever tab is chosen.
		/// </summary>
		public Dialog BottomPage
		{
			get { return mBottomPage; }
			set
			{
				mBottomPage = value;
				value.TopLevel = false;
				value.FormBorderStyle = FormBorderStyle.None;
				value.Dock = DockStyle.Bottom;
				Controls.Add(value);
				mPages.Add(value);
			}
		}

		/// <summary>
		/// Puts a splitter between the tabs and the bottom page.
		/// </summary>
		public bool EnableSplitter
		{
			set
			{
				if (value && mSplitter == null)
				{
					mSplitter = new DialogSplitter();
					mSplitter.Dock = DockStyle.Bottom;
					Controls.Add(mSplitter);
					mSplitter.BringToFront();
					mTabs.BringToFront();
				}
			}
		}

		public DialogSplitter Splitter
		{
			get { return mSplitter; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Shows the value in every control of every page that is bound to the path.
		/// </summary>
		public void SetControl(PropertyPath path, object value)
		{
			foreach (Dialog page in mPages)
				page.SetControl(path, value);
		}
		#endregion

		#region Internal Functions (for PropertiesEditor)
		/// <summary>
		/// Lets the pages on the tab (all pages when none is given) check their input; false when
		/// one refuses it.
		/// </summary>
		internal bool ValidatePages(TabPage tab)
		{
			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			foreach (Dialog page in mPages)
				if (!e.Cancel && (tab == null || page.Parent == tab))
					page.ValidatePage(e);
			return !e.Cancel;
		}

		/// <summary>
		/// Shows the target's values on every page; the first time, also hooks the controls. The
		/// pages are set up first, as the dialog may not have been shown yet (a document on a tab
		/// not chosen). A page not shown now is told it is visible again when its tab is chosen.
		/// </summary>
		internal void LoadFromTarget(IPropertyTarget target, bool hook)
		{
			InitDialog(null);
			foreach (Dialog page in mPages)
			{
				page.LoadFromTarget(target, hook);
				if (!hook && page.Visible)
					page.ShowPage();
				else if (!hook)
					page.HidePage();
			}
		}
		#endregion
	}
}
