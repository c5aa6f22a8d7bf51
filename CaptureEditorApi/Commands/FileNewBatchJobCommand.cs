using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "New Batch Job" command.
	/// </summary>
	public class FileNewBatchJobCommand : Command
	{
		public override string MenuTitle
		{
			get { return "New &Batch Job..."; }
		}
	}
}
