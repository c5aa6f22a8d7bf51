using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Asks the responder to open the file given (CommandContext.Argument).
	/// </summary>
	public class FileOpenThisFileCommand : Command
	{
		public FileOpenThisFileCommand(IUrl url)
			: base(url)
		{
		}
	}
}
