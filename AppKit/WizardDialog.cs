/*
 * Hosts named Dialog pages as hidden, borderless child forms inside one panel and shows them one
 * at a time between a header and a button footer. AddPage registers a page and grows the window to
 * fit the largest page; the first page added is shown on load. Every ShowPage clears the next-page
 * target and the finish action, so the shown page must set them again through SetNextPage or
 * FinishAction, and UpdateButtons turns them into Next and Finish states. GoNext and GoBack let
 * the current page validate first, and a stack of page names records the way back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A dialog that shows named pages one at a time, with Back, Next, Finish and Cancel.
	/// Each page says which page Next leads to (SetNextPage) or what Finish does (FinishAction).
	/// </summary>
	public class WizardDialog : Dialog
	{
		#region Local Data
		/// <summary>
		/// ShowPage reads this by indexer, so an unknown name throws KeyNotFoundException.
		/// </summary>
		private Dictionary<string, Dialog> mPages = new Dictionary<string, Dialog>();
		private string mFirstPage = null;
		private string mCurrentName = null;
		private Dialog mCurrentPage = null;
		/// <summary>
		/// Both are set by the current page; ShowPage resets them to null for each page it shows.
		/// </summary>
		private string mNextPage = null;
		private string mFinishAction = null;
		private bool mIsGoingBack = false;
		/// <summary>
		/// GoNext pushes names and GoBack pops them; SelectPage shows a page without pushing.
		/// </summary>
		private Stack<string> mHistory = new Stack<string>();
		private Size mPageSize = new Size(468, 172);

		private PictureBox mIcon;
		private Label mHeading, mSubheading;
		private Panel mHeader, mPagePanel, mFooter;
		private CheckBox mShowCheckBox;
		private Button mBack, mNext, mFinish, mCancel;
		#endregion

		#region Constructors
		public WizardDialog()
		{
			mHeader = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = SystemColors.Window };
			mIcon = new PictureBox { Location = new Point(8, 8), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
			mHeading = new Label { Location = new Point(64, 8), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
			mSubheading = new Label { Location = new Point(80, 32), AutoSize = true };
			mHeader.Controls.AddRange(new Control[] { mIcon, mHeading, mSubheading });

			mPagePanel = new Panel { Dock = DockStyle.Fill };

			mFooter = new Panel { Dock = DockStyle.Bottom, Height = 44 };
			mShowCheckBox = new CheckBox { Location = new Point(8, 12), AutoSize = true, Name = "mShowCheckBox" };
			mBack = new Button { Text = "< Back", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right, Name = "mBack" };
			mNext = new Button { Text = "Next >", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right, Name = "mNext" };
			mFinish = new Button { Text = "Finish", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right, Name = "mFinish" };
			mCancel = new Button { Text = SharedStrings.DialogCancel, Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right, Name = "mCancel", DialogResult = DialogResult.Cancel };
			mFooter.Controls.AddRange(new Control[] { mShowCheckBox, mBack, mNext, mFinish, mCancel });

			// The fill panel is added before the docked header and footer, so it gets only the
			// space they leave.
			Controls.Add(mPagePanel);
			Controls.Add(mHeader);
			Controls.Add(mFooter);
			AcceptButton = mFinish;
			CancelButton = mCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = true;
			StartPosition = FormStartPosition.CenterScreen;
			LayoutWizard();
		}
		#endregion

		#region Properties
		public CheckBox ShowCheckBox
		{
			get { return mShowCheckBox; }
		}

		public Button BackButton
		{
			get { return mBack; }
		}

		public Button NextButton
		{
			get { return mNext; }
		}

		public Button FinishButton
		{
			get { return mFinish; }
		}

		public Image WizardIcon
		{
			get { return mIcon.Image; }
			set { mIcon.Image = value; }
		}

		public string WizardHeading
		{
			get { return mHeading.Text; }
			set { mHeading.Text = value; }
		}

		public string WizardSubheading
		{
			get { return mSubheading.Text; }
			set { mSubheading.Text = value; }
		}

		/// <summary>
		/// What Finish does; null disables Finish.
		/// </summary>
		public string FinishAction
		{
			get { return mFinishAction; }
			set
			{
				mFinishAction = value;
				UpdateButtons();
			}
		}

		/// <summary>
		/// True while the current page checks its input for going back.
		/// </summary>
		public bool IsGoingBack
		{
			get { return mIsGoingBack; }
		}

		public Dialog CurrentPage
		{
			get { return mCurrentPage; }
		}

		public string CurrentPageName
		{
			get { return mCurrentName; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Adds a page; the first one added is shown first.
		/// </summary>
		public void AddPage(Dialog page, string name)
		{
			page.AttachTo(this);
			// A form that is not top-level can sit inside the page panel; it stays hidden until
			// ShowPage makes it visible.
			page.TopLevel = false;
			page.FormBorderStyle = FormBorderStyle.None;
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			// Example: a 500 by 150 page added after the default 468 by 172 makes the page area
			// 500 by 172.
			mPageSize = new Size(Math.Max(mPageSize.Width, page.ClientSize.Width), Math.Max(mPageSize.Height, page.ClientSize.Height));
			mPages[name] = page;
			mPagePanel.Controls.Add(page);
			if (mFirstPage == null)
				mFirstPage = name;
			LayoutWizard();
		}

		/// <summary>
		/// The page Next leads to; null disables Next.
		/// </summary>
		public void SetNextPage(string name)
		{
			mNextPage = name;
			UpdateButtons();
		}

		/// <summary>
		/// Shows the page without checking the current one or keeping it in the history.
		/// </summary>
		public void SelectPage(string name)
		{
			ShowPage(name);
		}

		public void ClearPageHistory()
		{
			mHistory.Clear();
			mBack.Enabled = false;
		}

		/// <summary>
		/// Checks the current page's input, then shows the next page.
		/// </summary>
		public void GoNext()
		{
			// The target is read before validation, so a SetNextPage call made while validating
			// does not change where this Next goes.
			string next = mNextPage;
			if (next == null || mCurrentPage == null)
				return;
			mIsGoingBack = false;
			CancelEventArgs e = new CancelEventArgs();
			mCurrentPage.ValidatePage(e);
			if (e.Cancel)
				return;
			// The name is pushed only after validation passes, so a refused Next leaves the
			// history unchanged.
			mHistory.Push(mCurrentName);
			ShowPage(next);
			OnAfterGoNext(EventArgs.Empty);
		}

		public void GoBack()
		{
			if (mHistory.Count == 0 || mCurrentPage == null)
				return;
			// The finally block resets the flag even if validation throws, so IsGoingBack is true
			// only during this ValidatePage call.
			mIsGoingBack = true;
			CancelEventArgs e = new CancelEventArgs();
			try
			{
				mCurrentPage.ValidatePage(e);
			}
			finally
			{
				mIsGoingBack = false;
			}
			if (e.Cancel)
				return;
			ShowPage(mHistory.Pop());
			OnAfterGoBack(EventArgs.Empty);
		}

		/// <summary>
		/// A page's input was checked; called by the page's OnValidateInput.
		/// </summary>
		public virtual void OnValidatePageInput(Dialog sender, CancelEventArgs e)
		{
		}
		#endregion

		#region Protected Functions
		protected virtual void OnAfterGoNext(EventArgs e) { }
		protected virtual void OnAfterGoBack(EventArgs e) { }

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);
			// Every page is initialised with the wizard here; ShowPage calls InitDialog again each
			// time a page is shown.
			foreach (Dialog page in mPages.Values)
				page.InitDialog(this);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The first page is shown only if nothing was selected before load, so an earlier
			// SelectPage wins.
			if (mCurrentPage == null && mFirstPage != null)
				ShowPage(mFirstPage);
		}

		protected override bool OnControlClicked(Control c)
		{
			// Only Next and Back are handled here; Finish, Cancel and other controls go to the
			// base.
			if (c == mNext)
			{
				GoNext();
				return true;
			}
			if (c == mBack)
			{
				GoBack();
				return true;
			}
			return base.OnControlClicked(c);
		}
		#endregion

		#region Internal Functions
		internal void UpdateButtons()
		{
			// Finish needs a finish action and no next target, so a page that sets both shows only
			// Next. While the page's background thread runs, Next and Finish are disabled and Back
			// is turned off. This method never turns Back back on; ShowPage does.
			bool running = mCurrentPage != null && mCurrentPage.IsBackgroundThreadRunning;
			mNext.Enabled = mNextPage != null && !running;
			mFinish.Enabled = mNextPage == null && mFinishAction != null && !running;
			if (running)
				mBack.Enabled = false;
		}
		#endregion

		#region Helper Functions
		private void ShowPage(string name)
		{
			// Showing the current page again skips deactivating it, but it is still reinitialised
			// and reloaded from the wizard's PropertyBag.
			Dialog page = mPages[name];
			if (mCurrentPage != null && mCurrentPage != page)
			{
				mCurrentPage.DeactivatePage();
				mCurrentPage.Visible = false;
			}
			mNextPage = null;
			mFinishAction = null;
			mCurrentName = name;
			mCurrentPage = page;
			page.InitDialog(this);
			page.LoadPage(PropertyBag);
			page.Visible = true;
			page.BringToFront();
			// Back is set from the history before the page activates, so ActivatePage can still
			// change it.
			mBack.Enabled = mHistory.Count > 0;
			page.ActivatePage();
			UpdateButtons();
			// In preview mode the page's background thread is never started.
			if (page.EnableBackgroundThread && !PreviewMode)
				page.StartBackgroundThread();
		}

		private void LayoutWizard()
		{
			// Width is at least 420; height is the 64-pixel header plus the page area plus the
			// 44-pixel footer. Buttons are placed right to left, starting 8 pixels inside the edge
			// and 6 pixels apart, with 14 pixels between Next and Finish. Example: a width of 468
			// puts Cancel at 380, Finish at 294, Next at 200 and Back at 114.
			ClientSize = new Size(Math.Max(mPageSize.Width, 420), mHeader.Height + mPageSize.Height + mFooter.Height);
			int x = ClientSize.Width - 8;
			foreach (Button b in new Button[] { mCancel, mFinish, mNext, mBack })
			{
				x -= b.Width;
				b.Location = new Point(x, 9);
				x -= b == mFinish ? 14 : 6;
			}
		}
		#endregion
	}
}
