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
		private volatile int mProgress2 = 0;
		private volatile int mProgress2Maximum = 0;
		private volatile string mLastMessage = "";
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

		/// <summary>
		/// The inner progress, within one step of the outer.
		/// </summary>
		public int Progress2
		{
			get { return mProgress2; }
		}

		public int Progress2Maximum
		{
			get { return mProgress2Maximum; }
		}

		/// <summary>
		/// The last line given to LogStandard, for a dialog to show.
		/// </summary>
		public string LastMessage
		{
			get { return mLastMessage; }
		}

		/// <summary>
		/// LogStandard also writes each line to the console.
		/// </summary>
		public bool Verbose { get; set; }
		#endregion

		#region Public Functions
		public void SetProgress(int value, int maximum)
		{
			mProgressMaximum = maximum;
			mProgress = value;
		}

		public void IncProgress(int steps)
		{
			mProgress += steps;
		}

		public void SetProgress2(int value, int maximum)
		{
			mProgress2Maximum = maximum;
			mProgress2 = value;
		}

		public void IncProgress2(int steps)
		{
			mProgress2 += steps;
		}

		/// <summary>
		/// Tells what the task does now: the formatted line becomes LastMessage.
		/// </summary>
		public void LogStandard(string format, params object[] args)
		{
			mLastMessage = args == null || args.Length == 0 ? format : string.Format(format, args);
			if (Verbose)
				Console.WriteLine(mLastMessage);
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
			SetProgress2(0, 0);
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
