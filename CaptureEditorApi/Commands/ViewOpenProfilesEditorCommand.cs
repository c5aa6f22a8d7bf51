using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Profiles Editor" command; a url argument is the profile to open in it.
	/// </summary>
	[ViewCommandGroup]
	public class ViewOpenProfilesEditorCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Profiles Editor"; }
		}

		public ViewOpenProfilesEditorCommand()
		{
		}

		public ViewOpenProfilesEditorCommand(IUrl url)
			: base(url)
		{
		}
	}
}
