using System;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// An operation that cannot be done; its message is for the user.
	/// </summary>
	public class OperationAppKitException : Exception
	{
		public OperationAppKitException(string message)
			: base(message)
		{
		}
	}
}
