using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Loop" command.
	/// </summary>
	public class EditNewLoopCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Loop"; }
		}
	}
}
