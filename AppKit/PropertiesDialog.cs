using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A dialog of pages (each a Dialog) on tabs, with OK and Cancel. On OK every page checks its
	/// input, then saves its controls.
	/// </summary>
	public partial class PropertiesDialog : Dialog
	{
		#region Local Data
		private TabSheet mTabs = new TabSheet();
		private List<Dialog> mPages = new List<Dialog>();
		private Button mOKButton = new Button();
		private Button mCancelButton = new Button();
		#endregion

		#region Constructors
		public PropertiesDialog()
		{
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 40;
			mOKButton.Name = "mOKButton";
			mOKButton.Text = SharedStrings.DialogOK;
			mOKButton.Location = new Point(330, 8);
			mCancelButton.Name = "mCancelButton";
			mCancelButton.Text = SharedStrings.DialogCancel;
			mCancelButton.Location = new Point(415, 8);
			mCancelButton.DialogResult = DialogResult.Cancel;
			buttons.Controls.Add(mOKButton);
			buttons.Controls.Add(mCancelButton);
			mTabs.Dock = DockStyle.Fill;
			mTabs.SelectedIndexChanged += delegate { ActivateSelectedPage(); };
			Controls.Add(mTabs);
			Controls.Add(buttons);
			AcceptButton = mOKButton;
			CancelButton = mCancelButton;
			ClientSize = new Size(510, 420);
			StartPosition = FormStartPosition.CenterParent;
		}
		#endregion

		#region Properties
		public IList<Dialog> Pages
		{
			get { return mPages; }
		}

		public Button OKButton
		{
			get { return mOKButton; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Adds the page on a tab named name, titled title (the name when none is given).
		/// </summary>
		public void AddPage(Dialog page, string name = null, string title = null)
		{
			page.TopLevel = false;
			page.FormBorderStyle = FormBorderStyle.None;
			page.Dock = DockStyle.Fill;
			TabPage tab = new TabPage(title ?? name ?? page.Text);
			tab.Name = name ?? "";
			tab.AutoScroll = true;
			tab.Controls.Add(page);
			mTabs.TabPages.Add(tab);
			mPages.Add(page);
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// The page on the chosen tab is activated, so it shows the state of the properties now.
		/// </summary>
		protected void ActivateSelectedPage()
		{
			if (mTabs.SelectedTab != null)
				foreach (Control c in mTabs.SelectedTab.Controls)
					if (c is Dialog)
						((Dialog)c).ActivatePage();
		}

		protected override void OnDialogInit(System.EventArgs e)
		{
			base.OnDialogInit(e);
			foreach (Dialog page in mPages)
			{
				page.InitDialog(null);
				page.LoadPage(PropertyBag);
				page.Show();
			}
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			base.OnValidateInput(e);
			foreach (Dialog page in mPages)
				if (!e.Cancel)
					page.ValidatePage(e);
		}

		protected override void OnAcceptInput(System.EventArgs e)
		{
			base.OnAcceptInput(e);
			foreach (Dialog page in mPages)
				page.SaveToPropertyBag(PropertyBag);
		}
		#endregion
	}
}
