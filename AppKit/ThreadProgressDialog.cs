using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Runs a background worker while showing a moving bar; closes with OK when the work ends,
	/// Cancel when the user cancels it.
	/// </summary>
	public class ThreadProgressDialog : Dialog
	{
		#region Local Data
		private BackgroundWorker mBackgroundWorker;
		private ProgressBar mProgress;
		private Button mCancel;
		#endregion

		#region Constructors
		public ThreadProgressDialog()
		{
			mProgress = new ProgressBar { Location = new Point(12, 16), Size = new Size(320, 20), Style = ProgressBarStyle.Marquee };
			mCancel = new Button { Location = new Point(252, 48), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
			Controls.Add(mProgress);
			Controls.Add(mCancel);
			CancelButton = mCancel;
			ClientSize = new Size(344, 86);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
		#endregion

		#region Properties
		public BackgroundWorker BackgroundWorker
		{
			get { return mBackgroundWorker; }
			set { mBackgroundWorker = value; }
		}

		/// <summary>
		/// The work, raised on a worker thread when no BackgroundWorker is set; an exception
		/// closes the dialog with Abort.
		/// </summary>
		public event EventHandler BackgroundJob;

		public override ProgressBar ProgressBar
		{
			get { return mProgress; }
		}
		#endregion

		#region Public Functions
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			mCancel.Text = SharedStrings.DialogCancel;
		}
		#endregion

		#region Protected Functions
		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible(e);
			if (mBackgroundWorker == null && BackgroundJob != null)
			{
				mBackgroundWorker = new BackgroundWorker();
				mBackgroundWorker.DoWork += delegate { BackgroundJob(this, EventArgs.Empty); };
			}
			if (mBackgroundWorker == null)
			{
				CloseDialog(DialogResult.OK);
				return;
			}
			mBackgroundWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs a)
			{
				if (!IsDisposed && DialogResult != DialogResult.Cancel)
					CloseDialog(a.Cancelled ? DialogResult.Cancel : a.Error != null ? DialogResult.Abort : DialogResult.OK);
			};
			DialogSynchronizationContext.RunWorkerAsync(mBackgroundWorker, this);
		}

		protected override void OnCancelDialog(CancelEventArgs e)
		{
			if (mBackgroundWorker != null && mBackgroundWorker.IsBusy && mBackgroundWorker.WorkerSupportsCancellation)
				mBackgroundWorker.CancelAsync();
			base.OnCancelDialog(e);
		}
		#endregion

		#region Helper Classes
		/// <summary>
		/// Runs what is posted to it on the dialog's thread.
		/// </summary>
		internal class DialogSynchronizationContext : SynchronizationContext
		{
			private Control mControl;

			public DialogSynchronizationContext(Control control)
			{
				mControl = control;
			}

			public override void Post(SendOrPostCallback d, object state)
			{
				mControl.BeginInvoke(d, state);
			}

			public override SynchronizationContext CreateCopy()
			{
				return new DialogSynchronizationContext(mControl);
			}

			/// <summary>
			/// Starts the worker so that it reports back on the control's thread. The worker reports
			/// through the calling thread's context; Mono's Windows Forms context posts to the
			/// process's first UI thread, so the control gives it its own.
			/// </summary>
			public static void RunWorkerAsync(BackgroundWorker worker, Control control)
			{
				SynchronizationContext previous = SynchronizationContext.Current;
				SynchronizationContext.SetSynchronizationContext(new DialogSynchronizationContext(control));
				worker.RunWorkerAsync();
				SynchronizationContext.SetSynchronizationContext(previous);
			}
		}
		#endregion
	}
}
