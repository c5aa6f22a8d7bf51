using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Unpacks a package into a folder, asking for both, and opens the project found in it.
	/// </summary>
	public interface IFilePackageUnpacker
	{
		IUrl SourceUrl { get; set; }
		IUrl TargetUrl { get; set; }
		bool RunDialog(Editor e);
		void Run();
	}
}
