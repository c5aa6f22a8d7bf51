/*
 * Unpacks a package into a folder while showing progress in its own bar, then reports which
 * project file it found. The caller sets FilePackageUnpacker, whose source and target prefill the
 * two boxes. OK writes the trimmed paths back into the unpacker, resets the shared ExecContext and
 * starts the background thread. OnUpdateUI locks the inputs while that thread exists. On success
 * the target folder is searched for ProjectPattern to set ResultFile and OpenProject before
 * closing. Cancellation closes the dialog, while other failures are reported and leave it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
	/// <summary>
	/// Asks for the package and the folder to unpack it into, then unpacks it there (Run of its
	/// FilePackageUnpacker) with progress. ResultFile is the project file (ProjectPattern) found in
	/// the folder afterwards; OpenProject says to open it. After a failure it stays open.
	/// </summary>
	public class UnpackDialog : Dialog
	{
		#region Local Data
		/// <summary>
		/// Must be set before the dialog is shown, because OnDialogInit reads its SourceUrl and
		/// TargetUrl.
		/// </summary>
		private FilePackageUnpacker mFilePackageUnpacker = null;
		/// <summary>
		/// Set only when unpacking finishes; it stays null after a cancel or failure.
		/// </summary>
		private IUrl mResultFile = null;
		/// <summary>
		/// Set only when unpacking finishes.
		/// </summary>
		private bool mOpenProject = false;
		private Label mPackageLabel;
		private TextBox mPackage;
		private Button mBrowsePackage;
		private Label mFolderLabel;
		private TextBox mFolder;
		private Button mBrowseFolder;
		private CheckBox mOpen;
		private ProgressBar mProgress;
		private Button mOK;
		private Button mCancel;
		#endregion

		#region Constructors
		public UnpackDialog()
		{
			mPackageLabel = new Label { Name = "mPackageLabel", Location = new Point(12, 12), Size = new Size(440, 20) };
			mPackage = new TextBox { Name = "mPackage", Location = new Point(12, 34), Size = new Size(350, 22) };
			mBrowsePackage = new Button { Name = "mBrowsePackage", Location = new Point(372, 32), Size = new Size(80, 26) };
			mFolderLabel = new Label { Name = "mFolderLabel", Location = new Point(12, 66), Size = new Size(440, 20) };
			mFolder = new TextBox { Name = "mFolder", Location = new Point(12, 88), Size = new Size(350, 22) };
			mBrowseFolder = new Button { Name = "mBrowseFolder", Location = new Point(372, 86), Size = new Size(80, 26) };
			// Opening the project afterwards is the default choice.
			mOpen = new CheckBox { Name = "mOpen", Location = new Point(12, 120), Size = new Size(440, 22), Checked = true };
			mProgress = new ProgressBar { Name = "mProgress", Location = new Point(12, 150), Size = new Size(440, 16) };
			mOK = new Button { Name = "mOK", Location = new Point(286, 178), Size = new Size(80, 26) };
			mCancel = new Button { Name = "mCancel", Location = new Point(372, 178), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { mPackageLabel, mPackage, mBrowsePackage, mFolderLabel, mFolder, mBrowseFolder, mOpen, mProgress, mOK, mCancel });
			AcceptButton = mOK;
			CancelButton = mCancel;
			ClientSize = new Size(464, 216);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			EnableWhileBackgroundThreadRunningTimer = true;
		}
		#endregion

		#region Properties
		public FilePackageUnpacker FilePackageUnpacker
		{
			get { return mFilePackageUnpacker; }
			set { mFilePackageUnpacker = value; }
		}

		/// <summary>
		/// True when the user asked to open the project and one was found.
		/// </summary>
		public bool OpenProject
		{
			get { return mOpenProject; }
		}

		/// <summary>
		/// The project file in the folder unpacked into; null when there is none.
		/// </summary>
		public IUrl ResultFile
		{
			get { return mResultFile; }
		}

		public override ProgressBar ProgressBar
		{
			get { return mProgress; }
		}
		#endregion

		#region Public Functions
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			Text = S.Get(57, "Unpack Package");
			mPackageLabel.Text = S.Get(58, "Package:");
			mFolderLabel.Text = S.Get(59, "Unpack into the folder:");
			mBrowsePackage.Text = S.Get(55, "Browse...");
			mBrowseFolder.Text = S.Get(55, "Browse...");
			mOpen.Text = S.Get(60, "Open the project afterwards");
			mOK.Text = SharedStrings.DialogOK;
			mCancel.Text = SharedStrings.DialogCancel;
		}
		#endregion

		#region Protected Functions
		protected override void OnDialogInit(EventArgs e)
		{
			// Each box stays empty when the unpacker has no value for it.
			if (mFilePackageUnpacker.SourceUrl != null)
				mPackage.Text = mFilePackageUnpacker.SourceUrl.ToUIString();
			if (mFilePackageUnpacker.TargetUrl != null)
				mFolder.Text = mFilePackageUnpacker.TargetUrl.ToUIString();
		}

		protected override bool OnControlClicked(Control c)
		{
			if (c == mBrowsePackage)
			{
				using (OpenFileDialog dlg = new OpenFileDialog())
				{
					dlg.FileName = mPackage.Text;
					if (dlg.ShowDialog(this) == DialogResult.OK)
						mPackage.Text = dlg.FileName;
				}
				return true;
			}
			if (c == mBrowseFolder)
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog())
				{
					dlg.SelectedPath = mFolder.Text;
					if (dlg.ShowDialog(this) == DialogResult.OK)
						mFolder.Text = dlg.SelectedPath;
				}
				return true;
			}
			if (c == mOK)
			{
				// A second OK during a run is ignored, and the button is also disabled by
				// OnUpdateUI then. The package box is validated before the folder box, and the
				// first failure stops the check.
				if (BackgroundThread == null && ValidateNonEmpty(mPackage, S.Get(61, "package")) && ValidateNonEmpty(mFolder, S.Get(62, "folder")))
				{
					mFilePackageUnpacker.SourceUrl = new Url(mPackage.Text.Trim());
					mFilePackageUnpacker.TargetUrl = new Url(mFolder.Text.Trim());
					// Resetting clears progress and any exception from a previous failed attempt
					// before the unpacker reports into the context.
					ExecContext.Reset();
					mFilePackageUnpacker.ExecContext = ExecContext;
					// The dialog stays open during the run and shows progress in its own bar
					// instead of a separate window.
					StartBackgroundThread();
				}
				return true;
			}
			return false;
		}

		protected override void OnDoBackgroundThreadTask(EventArgs e)
		{
			mFilePackageUnpacker.Run();
		}

		protected override void OnUpdateUI(Control c)
		{
			bool idle = BackgroundThread == null;
			// One chained assignment enables or disables all inputs together, so none can be
			// edited while the thread runs.
			mPackage.Enabled = mFolder.Enabled = mBrowsePackage.Enabled = mBrowseFolder.Enabled = mOK.Enabled = idle;
			SetProgress(ExecContext.Progress, ExecContext.ProgressMaximum);
		}

		protected override void OnBackgroundThreadFinished(EventArgs e)
		{
			// Only the target folder itself is searched, not its subfolders.
			UrlList projects = FileSystem.Shared.CollectFiles(mFilePackageUnpacker.TargetUrl, mFilePackageUnpacker.ProjectPattern, FileTreeOperation.SingleLevel);
			// With several matches the first in the returned list is taken; with none ResultFile
			// is null.
			mResultFile = projects.Count > 0 ? projects[0] : null;
			// For example, if the box is checked but no file matched, OpenProject is false.
			mOpenProject = mOpen.Checked && mResultFile != null;
			CloseDialog(DialogResult.OK);
		}

		protected override void OnBackgroundThreadAborted(EventArgs e)
		{
			if (ExecContext.LastException is OperationCanceledException)
			{
				// A user stop closes with Cancel and leaves ResultFile null.
				CloseDialog(DialogResult.Cancel);
				return;
			}
			// After a failure only a report is shown and CloseDialog is not called, so the user
			// can correct the paths and press OK again.
			UA.Format(S.Get(63, "The package {0} could not be unpacked.\n\n{1}"), mFilePackageUnpacker.SourceUrl.ToUIString(), ExecContext.LastException.Message);
			UA.ReportException();
		}
		#endregion
	}
}
