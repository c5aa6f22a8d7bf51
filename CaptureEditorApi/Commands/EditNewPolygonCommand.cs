using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Polygon" command.
	/// </summary>
	public class EditNewPolygonCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Polygon"; }
		}
	}
}
