using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Archives the project of an editor into one file, with progress.
	/// </summary>
	public interface IFileArchiveCreator
	{
		bool RunDialog(Editor e, IUrl url);
	}
}
