/*
 * Runs a package build on a background thread and reflects its progress. OnDialogVisible resets
 * the shared ExecContext, gives it to the creator and starts the thread. OnUpdateUI reads progress
 * and the last message from that same context. The finished and aborted handlers map the outcome
 * to OK, Cancel or Abort, and remove a partly written package when the build fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
	/// <summary>
	/// Builds the package of its FilePackageCreator (Run, to the creator's TargetUrl) on a worker
	/// thread, showing the progress and what is being packaged. Closes with OK when the package
	/// is built, Cancel when the user stopped it, Abort (after telling the user) when it failed.
	/// </summary>
	public class CreatePackageProgressDialog : Dialog
	{
		#region Local Data
		/// <summary>
		/// Must be set before the dialog is shown; the creator's TargetUrl must already be filled
		/// in.
		/// </summary>
		private FilePackageCreator mFilePackageCreator = null;
		private Label mMessage;
		private ProgressBar mProgress;
		private Button mCancel;
		#endregion

		#region Constructors
		public CreatePackageProgressDialog()
		{
			mMessage = new Label { Name = "mMessage", Location = new Point(12, 12), Size = new Size(380, 20), AutoEllipsis = true };
			mProgress = new ProgressBar { Name = "mProgress", Location = new Point(12, 36), Size = new Size(380, 20) };
			mCancel = new Button { Name = "mCancel", Location = new Point(312, 68), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
			Controls.Add(mMessage);
			Controls.Add(mProgress);
			Controls.Add(mCancel);
			CancelButton = mCancel;
			ClientSize = new Size(404, 106);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			EnableWhileBackgroundThreadRunningTimer = true;
		}
		#endregion

		#region Properties
		public FilePackageCreator FilePackageCreator
		{
			get { return mFilePackageCreator; }
			set { mFilePackageCreator = value; }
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
			Text = S.Get(50, "Creating Package");
			mCancel.Text = SharedStrings.DialogCancel;
		}
		#endregion

		#region Protected Functions
		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible(e);
			// Resetting before the handover keeps progress, messages and a previous exception from
			// an earlier run out of this one.
			ExecContext.Reset();
			mFilePackageCreator.ExecContext = ExecContext;
			// The work starts only once the dialog is visible, so the user sees the progress
			// window before any packaging begins.
			StartBackgroundThread();
		}

		protected override void OnDoBackgroundThreadTask(EventArgs e)
		{
			mFilePackageCreator.Run();
		}

		protected override void OnUpdateUI(Control c)
		{
			SetProgress(ExecContext.Progress, ExecContext.ProgressMaximum);
			// Long messages are cut with an ellipsis by the label rather than wrapping past its
			// single line.
			mMessage.Text = ExecContext.LastMessage;
		}

		protected override void OnBackgroundThreadFinished(EventArgs e)
		{
			CloseDialog(DialogResult.OK);
		}

		protected override void OnBackgroundThreadAborted(EventArgs e)
		{
			// A non-null Package means the build got far enough to open the target, so it is
			// closed and the partial file at TargetUrl deleted.
			if (mFilePackageCreator.Package != null)
			{
				mFilePackageCreator.Package.Close();
				FileSystem.Shared.TryDeleteFile(mFilePackageCreator.TargetUrl);
			}
			// A user stop surfaces as OperationCanceledException and closes quietly with Cancel,
			// without an error message.
			if (ExecContext.LastException is OperationCanceledException)
			{
				CloseDialog(DialogResult.Cancel);
				return;
			}
			// Any other failure is reported with the target path and the exception text before
			// closing with Abort.
			UA.Format(S.Get(51, "The package {0} could not be created.\n\n{1}"), mFilePackageCreator.TargetUrl.ToUIString(), ExecContext.LastException.Message);
			UA.ReportException();
			CloseDialog(DialogResult.Abort);
		}
		#endregion
	}
}
