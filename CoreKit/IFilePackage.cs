using System;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// An open package file (a zip container such as an XPS): the files it holds. Dispose closes it.
	/// </summary>
	public interface IFilePackage : IDisposable
	{
		/// <summary>
		/// True when the package holds the file at this path relative to its root.
		/// </summary>
		bool DoesFileExist(IUrl relative);
	}
}
