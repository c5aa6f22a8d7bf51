using System.ComponentModel;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A background worker that keeps the context its work runs in.
	/// </summary>
	public class CustomBackgroundWorker : BackgroundWorker
	{
		#region Local Data
		private ExecContext mExecContext;
		#endregion

		#region Constructors
		public CustomBackgroundWorker(ExecContext context)
		{
			mExecContext = context;
			WorkerSupportsCancellation = true;
		}
		#endregion

		#region Properties
		public ExecContext ExecContext
		{
			get { return mExecContext; }
		}
		#endregion
	}
}
