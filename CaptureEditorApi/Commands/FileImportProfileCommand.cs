using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Import Profile" command.
	/// </summary>
	public class FileImportProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Import Profile..."; }
		}
	}
}
