using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Polyline" command.
	/// </summary>
	public class EditNewPolylineCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Polyline"; }
		}
	}
}
