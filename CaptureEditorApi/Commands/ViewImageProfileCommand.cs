using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Image Profile" command.
	/// </summary>
	public class ViewImageProfileCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Image Profile"; }
		}
	}
}
