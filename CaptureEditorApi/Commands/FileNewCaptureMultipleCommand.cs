using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Multiple" command.
	/// </summary>
	public class FileNewCaptureMultipleCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Multiple"; }
		}
	}
}
