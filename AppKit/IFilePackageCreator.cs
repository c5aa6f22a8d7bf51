using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Builds a package of a project's files: asking where, with progress, or without a UI.
	/// </summary>
	public interface IFilePackageCreator
	{
		IUrl SourceUrl { get; set; }
		IUrl TargetUrl { get; set; }
		string PackageExtension { get; set; }
		bool RunDialog(Control refw);
		IUrl CreateTemporaryPackage(Control refw);
		bool CreatePackage(IUrl targetUrl, Control refw);
		bool CreatePackage(IUrl targetUrl, ExecContext exec);
		void Run();
	}
}
