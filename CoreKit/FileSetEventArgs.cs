using System;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A set of files changed on disk.
	/// </summary>
	public class FileSetEventArgs : EventArgs
	{
	}
}
