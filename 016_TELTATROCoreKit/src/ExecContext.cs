using System;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// What a piece of work runs in: it keeps the last exception that the work swallowed.
	/// </summary>
	public class ExecContext
	{
		public Exception LastException { get; set; }
	}
}
