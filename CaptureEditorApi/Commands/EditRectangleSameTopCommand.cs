using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The "Tops" command.
	/// </summary>
	public class EditRectangleSameTopCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Tops"; }
		}
	}
}
