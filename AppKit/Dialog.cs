using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Base of the kits' dialogs and of the pages a WizardDialog hosts. It calls the On… hooks at
	/// their times, routes clicks of its controls, loads the controls named sync_Name from the
	/// property bag and saves them to it, and runs the page's work on a background thread.
	/// </summary>
	public partial class Dialog : Form
	{
		#region Local Data
		private ExecContext mExecContext = new ExecContext();
		private PropertyBag mPropertyBag = new PropertyBag();
		private PropertyBag mAcceptPropertyBag = null;
		private UserAssistent mUA = null;
		private WizardDialog mHost = null;
		private bool mPreviewMode = false;
		private bool mLocalizedStringsInited = false;
		private bool mDialogInited = false;
		private bool mDialogVisible = false;
		private bool mClosingByCode = false;
		private bool mDelayVisibility = false;
		private bool mEnableBackgroundThread = false;
		private bool mEnableWhileBackgroundThreadRunningTimer = false;
		private Thread mBackgroundThread = null;
		private System.Windows.Forms.Timer mThreadTimer = null;
		private const string SyncPrefix = "sync_";
		private const string RootRegistryPrefix = "rootregistry_";
		#endregion

		#region Properties
		public ExecContext ExecContext
		{
			get { return mExecContext; }
			set { mExecContext = value; }
		}

		public PropertyBag PropertyBag
		{
			get { return mPropertyBag; }
			set { mPropertyBag = value; }
		}

		/// <summary>
		/// The bag OnAcceptInput saves the controls to.
		/// </summary>
		public PropertyBag AcceptPropertyBag
		{
			get { return mAcceptPropertyBag; }
			set { mAcceptPropertyBag = value; }
		}

		public UserAssistent UA
		{
			get
			{
				if (mUA == null)
					mUA = new UserAssistent(this);
				return mUA;
			}
		}

		/// <summary>
		/// The wizard hosting this page, or this dialog when it is a wizard, else null.
		/// </summary>
		public WizardDialog WizardDialog
		{
			get { return mHost ?? this as WizardDialog; }
		}

		/// <summary>
		/// The top dialog: the host's root for a page, else this dialog.
		/// </summary>
		public Dialog RootDialog
		{
			get { return mHost == null ? this : mHost.RootDialog; }
		}

		public bool PreviewMode
		{
			get { return mHost == null ? mPreviewMode : mHost.PreviewMode; }
			set { mPreviewMode = value; }
		}

		public bool DelayVisibility
		{
			get { return mDelayVisibility; }
			set { mDelayVisibility = value; }
		}

		/// <summary>
		/// A hosted page with this set starts its background thread each time it is shown.
		/// </summary>
		public bool EnableBackgroundThread
		{
			get { return mEnableBackgroundThread; }
			set { mEnableBackgroundThread = value; }
		}

		/// <summary>
		/// While the background thread runs, OnUpdateUI is called every half second.
		/// </summary>
		public bool EnableWhileBackgroundThreadRunningTimer
		{
			get { return mEnableWhileBackgroundThreadRunningTimer; }
			set { mEnableWhileBackgroundThreadRunningTimer = value; }
		}

		public Thread BackgroundThread
		{
			get { return mBackgroundThread; }
		}

		/// <summary>
		/// Who ran the dialog (the owner given to Run); commands the dialog gives go to it.
		/// </summary>
		public IWin32Window Caller { get; private set; }

		public virtual ProgressBar ProgressBar
		{
			get { return null; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Sets the texts of the dialog's controls. Overrides call the base first.
		/// </summary>
		public virtual void InitLocalizedStrings()
		{
			mLocalizedStringsInited = true;
		}

		/// <summary>
		/// Shows the dialog modally and returns how it was closed.
		/// </summary>
		public DialogResult Run(IWin32Window owner)
		{
			Caller = owner;
			Control c = owner as Control;
			if (c != null)
				c = c.TopLevelControl ?? c;
			if (c != null && (!c.Visible || c == this))
				c = null;
			return c == null ? ShowDialog() : ShowDialog(c);
		}

		public void CloseDialog()
		{
			CloseDialog(DialogResult.OK);
		}

		/// <summary>
		/// Closes the dialog (for a hosted page: its wizard) with the result, once the current event ends.
		/// </summary>
		public void CloseDialog(DialogResult result)
		{
			if (mHost != null)
			{
				RootDialog.CloseDialog(result);
				return;
			}
			mClosingByCode = true;
			DialogResult = result;
			if (!Modal && IsHandleCreated)
				BeginInvoke(new MethodInvoker(Close));
		}

		public void MakeCancelButtonCancelButton()
		{
			Button b = CancelButton as Button;
			if (b != null)
				b.Text = SharedStrings.DialogCancel;
		}

		public void MakeCancelButtonCloseButton()
		{
			Button b = CancelButton as Button;
			if (b != null)
				b.Text = SharedStrings.DialogClose;
		}

		/// <summary>
		/// Saves each sync_Name control to the bag under Name.
		/// </summary>
		public virtual void SaveToPropertyBag(PropertyBag bag)
		{
			if (bag != null)
				SaveControls(this, bag);
		}

		/// <summary>
		/// The value a sync_ control shows when nothing is stored for it; null for none.
		/// </summary>
		public virtual object GetDefaultValue(Control c)
		{
			return null;
		}

		/// <summary>
		/// Adds the filter "title (*.a;*.b)" for the ';'-separated extensions to the file dialog.
		/// </summary>
		public static void AddFilterExtensionList(FileDialog dlg, string title, string extensionList)
		{
			string patterns = Url.ExtensionListToPatternList(extensionList);
			string filter = string.Format("{0} ({1})|{1}", title, patterns);
			dlg.Filter = string.IsNullOrEmpty(dlg.Filter) ? filter : dlg.Filter + "|" + filter;
		}

		public void StartBackgroundThread()
		{
			OnStartBackgroundThread(EventArgs.Empty);
		}

		public void SetProgress(int value, int maximum)
		{
			ProgressBar bar = ProgressBar;
			if (bar == null)
				return;
			bar.Maximum = Math.Max(maximum, 0);
			bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
		}
		#endregion

		#region Protected Functions
		protected virtual void OnDialogInit(EventArgs e) { }
		protected virtual void OnDialogActivated(EventArgs e) { }
		protected virtual void OnDialogDeactivated(EventArgs e) { }
		protected virtual void OnDialogVisible(EventArgs e) { }
		protected virtual void OnSelectedIndexChanged(Control c) { }
		protected virtual void OnTextEditingEnded(Control c) { }
		protected virtual void OnUpdateUI(Control c) { }

		/// <summary>
		/// A control was clicked; true when handled, else the default happens (the accept button accepts).
		/// </summary>
		protected virtual bool OnControlClicked(Control c)
		{
			return false;
		}

		/// <summary>
		/// Checks the input before the dialog accepts it; a hosted page hands it on to its wizard.
		/// </summary>
		protected virtual void OnValidateInput(CancelEventArgs e)
		{
			if (mHost != null)
				mHost.OnValidatePageInput(this, e);
		}

		protected virtual void OnAcceptInput(EventArgs e)
		{
			SaveToPropertyBag(AcceptPropertyBag);
		}

		/// <summary>
		/// The user closes the dialog without accepting; Cancel keeps it open. While the background
		/// thread runs, its work is told to stop (ExecContext.Abort) and the dialog stays open until
		/// the thread has ended.
		/// </summary>
		protected virtual void OnCancelDialog(CancelEventArgs e)
		{
			if (mBackgroundThread != null)
			{
				ExecContext.Abort();
				e.Cancel = true;
			}
		}

		protected virtual void LoadFromPropertyBag(PropertyBag bag)
		{
			if (bag != null)
				LoadControls(this, bag);
		}

		/// <summary>
		/// Starts the background thread; OnDoBackgroundThreadTask runs on it, then
		/// OnBackgroundThreadFinished on the dialog's thread.
		/// </summary>
		protected virtual void OnStartBackgroundThread(EventArgs e)
		{
			if (mBackgroundThread != null)
				return;
			mBackgroundThread = new Thread(() =>
			{
				bool aborted = false;
				try
				{
					OnDoBackgroundThreadTask(e);
				}
				catch (Exception x)
				{
					ExecContext.LastException = x;
					aborted = true;
				}
				try
				{
					if (!IsDisposed && IsHandleCreated)
						BeginInvoke(new MethodInvoker(() => BackgroundThreadDone(e, aborted)));
				}
				catch (InvalidOperationException)
				{
				}
			});
			mBackgroundThread.IsBackground = true;
			if (mEnableWhileBackgroundThreadRunningTimer)
			{
				mThreadTimer = new System.Windows.Forms.Timer { Interval = 500 };
				mThreadTimer.Tick += (s, a) => OnUpdateUI(null);
				mThreadTimer.Start();
			}
			mBackgroundThread.Start();
			if (mHost != null)
				mHost.UpdateButtons();
		}

		protected virtual void OnDoBackgroundThreadTask(EventArgs e) { }
		protected virtual void OnBackgroundThreadFinished(EventArgs e) { }

		protected string GetControlString(Control c)
		{
			if (c is TextBox)
				return c.Text.Trim();
			if (c is GroupBox)
			{
				foreach (Control r in c.Controls)
					if (r is RadioButton && ((RadioButton)r).Checked)
						return r.Tag as string;
				return null;
			}
			if (c is ComboBox)
				return Convert.ToString(GetControl(c));
			return c.Text;
		}

		/// <summary>
		/// False, after telling the user, when the control holds no text.
		/// </summary>
		protected bool ValidateNonEmpty(Control c, string fieldName)
		{
			if (!string.IsNullOrEmpty(GetControlString(c)))
				return true;
			UA.Format("Please enter the {0}.", fieldName);
			UA.ReportException();
			ShowValidationError(c);
			return false;
		}

		/// <summary>
		/// False, after telling the user, when the control holds no e-mail address (empty is allowed when allowEmpty).
		/// </summary>
		protected bool ValidateEmailAddress(Control c, bool allowEmpty, string fieldName)
		{
			string s = GetControlString(c);
			if (string.IsNullOrEmpty(s) ? allowEmpty : Regex.IsMatch(s, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
				return true;
			UA.Format("Please enter a valid {0}.", fieldName);
			UA.ReportException();
			ShowValidationError(c);
			return false;
		}

		protected void ShowValidationError(Control c)
		{
			c.Focus();
			TextBox t = c as TextBox;
			if (t != null)
				t.SelectAll();
		}

		protected override void OnLoad(EventArgs e)
		{
			InitDialog(null);
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (!mDialogVisible)
			{
				mDialogVisible = true;
				OnDialogVisible(e);
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (mHost == null)
				OnDialogActivated(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!mClosingByCode && DialogResult != DialogResult.OK && !e.Cancel)
			{
				CancelEventArgs ce = new CancelEventArgs();
				OnCancelDialog(ce);
				if (ce.Cancel)
				{
					e.Cancel = true;
					DialogResult = DialogResult.None;
				}
			}
			mClosingByCode = false;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (mThreadTimer != null)
				mThreadTimer.Dispose();
			mThreadTimer = null;
			base.OnFormClosed(e);
		}
		#endregion

		#region Internal Functions (for the hosting wizard)
		/// <summary>
		/// Once: texts, control hooks, OnDialogInit, OnUpdateUI.
		/// </summary>
		internal void InitDialog(WizardDialog host)
		{
			if (host != null)
				mHost = host;
			if (mDialogInited)
				return;
			mDialogInited = true;
			if (!mLocalizedStringsInited)
				InitLocalizedStrings();
			HookControls(this);
			OnDialogInit(EventArgs.Empty);
			OnUpdateUI(null);
		}

		internal void AttachTo(WizardDialog host)
		{
			mHost = host;
		}

		internal void ActivatePage()
		{
			OnDialogActivated(EventArgs.Empty);
			OnUpdateUI(null);
			if (!mDialogVisible)
			{
				mDialogVisible = true;
				OnDialogVisible(EventArgs.Empty);
			}
		}

		internal void DeactivatePage()
		{
			OnDialogDeactivated(EventArgs.Empty);
		}

		internal void ValidatePage(CancelEventArgs e)
		{
			OnValidateInput(e);
		}

		/// <summary>
		/// Loads the page's values, then updates its controls to them.
		/// </summary>
		internal void LoadPage(PropertyBag bag)
		{
			LoadFromPropertyBag(bag);
			OnUpdateUI(null);
		}

		internal bool IsBackgroundThreadRunning
		{
			get { return mBackgroundThread != null; }
		}
		#endregion

		#region Helper Functions
		private void BackgroundThreadDone(EventArgs e, bool aborted)
		{
			mBackgroundThread = null;
			if (mThreadTimer != null)
				mThreadTimer.Dispose();
			mThreadTimer = null;
			if (mHost != null)
				mHost.UpdateButtons();
			if (aborted)
				OnBackgroundThreadAborted(e);
			else
				OnBackgroundThreadFinished(e);
			OnUpdateUI(null);
		}

		private void HookControls(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Dialog)
					continue;
				if (c is RadioButton)
					((RadioButton)c).CheckedChanged += delegate(object s, EventArgs a)
					{
						if (((RadioButton)s).Checked)
							SelectionChanged((Control)s);
					};
				if (c is ButtonBase)
					c.Click += delegate(object s, EventArgs a) { ControlClicked((Control)s); };
				else if (c is DataGridView)
					((DataGridView)c).SelectionChanged += delegate(object s, EventArgs a) { SelectionChanged((Control)s); };
				else if (c is ListControl)
					((ListControl)c).SelectedValueChanged += delegate(object s, EventArgs a) { SelectionChanged((Control)s); };
				else if (c is TextBoxBase)
					c.Leave += delegate(object s, EventArgs a) { OnTextEditingEnded((Control)s); };
				HookControls(c);
			}
		}

		private void SelectionChanged(Control c)
		{
			OnSelectedIndexChanged(c);
			OnUpdateUI(c);
		}

		private void ControlClicked(Control c)
		{
			if (!OnControlClicked(c) && c == AcceptButton)
			{
				CancelEventArgs e = new CancelEventArgs();
				OnValidateInput(e);
				if (e.Cancel)
				{
					DialogResult = DialogResult.None;
					return;
				}
				OnAcceptInput(EventArgs.Empty);
				CloseDialog(DialogResult.OK);
			}
			if (!IsDisposed)
				OnUpdateUI(c);
		}

		/// <summary>
		/// The value of a sync_ control: a sync_rootregistry_Path_Key control's from the root
		/// editor's registry key (RegistryRoot/Path, value Key), others' from the bag;
		/// GetDefaultValue when there is none.
		/// </summary>
		private string LoadSyncValue(Control c, string name, PropertyBag bag)
		{
			string value = bag.GetString(name);
			if (name.StartsWith(RootRegistryPrefix))
			{
				int cut = name.LastIndexOf('_');
				using (Registry registry = RootRegistry(name.Substring(RootRegistryPrefix.Length, Math.Max(cut - RootRegistryPrefix.Length, 0))))
					value = registry.GetString(name.Substring(cut + 1), null);
			}
			object def = value == null ? GetDefaultValue(c) : null;
			return def != null ? Convert.ToString(def, System.Globalization.CultureInfo.InvariantCulture) : value;
		}

		private void SaveRootRegistryValue(string name, string value)
		{
			int cut = name.LastIndexOf('_');
			using (Registry registry = RootRegistry(name.Substring(RootRegistryPrefix.Length, Math.Max(cut - RootRegistryPrefix.Length, 0))))
				registry.Set(name.Substring(cut + 1), value ?? "");
		}

		/// <summary>
		/// The key RegistryRoot/path of the program's main editor, below the program's key.
		/// </summary>
		private static Registry RootRegistry(string path)
		{
			Editor root = Application.Shared == null ? null : Application.Shared.PrimaryEditor as Editor;
			string rootPath = root != null ? root.RegistryRoot : "Settings";
			return new Registry(Registry.Shared, path.Length == 0 ? rootPath : rootPath + "/" + path.Replace('_', '/'));
		}

		private static string SyncName(Control c)
		{
			return c.Name != null && c.Name.StartsWith(SyncPrefix) ? c.Name.Substring(SyncPrefix.Length) : null;
		}

		private void SaveControls(Control parent, PropertyBag bag)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Dialog)
					continue;
				string name = SyncName(c);
				if (name != null)
				{
					if (c is CheckBox)
						bag[name] = ((CheckBox)c).Checked;
					else
						bag[name] = GetControlString(c);
					if (name.StartsWith(RootRegistryPrefix))
						SaveRootRegistryValue(name, bag.GetString(name));
				}
				if (name == null || !(c is GroupBox))
					SaveControls(c, bag);
			}
		}

		private void LoadControls(Control parent, PropertyBag bag)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Dialog)
					continue;
				string name = SyncName(c);
				string value = name == null ? null : LoadSyncValue(c, name, bag);
				if (value != null)
				{
					if (c is CheckBox)
						((CheckBox)c).Checked = value == "True" || value == "true";
					else if (c is GroupBox)
					{
						foreach (Control r in c.Controls)
							if (r is RadioButton && value.Equals(r.Tag))
								((RadioButton)r).Checked = true;
					}
					else
						c.Text = value;
				}
				if (name == null || !(c is GroupBox))
					LoadControls(c, bag);
			}
		}
		#endregion
	}
}
