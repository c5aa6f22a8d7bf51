using System.IO;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Opens and closes the package files of the program, one object per file, counting its opens.
	/// </summary>
	public interface IFilePackageManager
	{
		IFilePackage CreatePackage(IUrl package);
		IFilePackage CreateMemoryPackage(IUrl package);
		void OpenMemoryPackage(IFilePackage package);
		IFilePackage OpenPackage(IUrl package);
		IFilePackage OpenPackage(IUrl package, FileAccess access, FileShare share);
		IFilePackage GetPackage(IUrl package);
		void ClosePackage(IUrl package);
	}
}
