using System;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The state a long task shares with the dialog that runs it: its progress, its last error,
	/// and whether the user stopped it.
	/// </summary>
	public class ExecContext
	{
		#region Local Data
		private volatile bool mAborted = false;
		private volatile int mProgress = 0;
		private volatile int mProgressMaximum = 0;
		#endregion

		#region Properties
		public Exception LastException { get; set; }

		public int Progress
		{
			get { return mProgress; }
		}

		public int ProgressMaximum
		{
			get { return mProgressMaximum; }
		}
		#endregion

		#region Public Functions
		public void SetProgress(int value, int maximum)
		{
			mProgressMaximum = maximum;
			mProgress = value;
		}

		public void Abort()
		{
			mAborted = true;
		}

		/// <summary>
		/// Clears the stop and the progress before a new task.
		/// </summary>
		public void Reset()
		{
			mAborted = false;
			SetProgress(0, 0);
		}

		/// <summary>
		/// Ends the task (OperationCanceledException) once Abort was called.
		/// </summary>
		public void ThrowOnAborted()
		{
			if (mAborted)
				throw new OperationCanceledException();
		}
		#endregion
	}
}
