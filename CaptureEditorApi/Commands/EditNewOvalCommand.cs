using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Oval" command.
	/// </summary>
	public class EditNewOvalCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Oval"; }
		}
	}
}
