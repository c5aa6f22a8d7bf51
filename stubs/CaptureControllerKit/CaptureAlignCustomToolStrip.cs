// Stand-in for the align tool strip of TELTATRO.CaptureControllerKit: the align commands.
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureControllerKit
{
	public class CaptureAlignCustomToolStrip : ToolStrip
	{
		public CaptureAlignCustomToolStrip(Editor editor)
		{
			Text = "Align";
			new EditRectangleSameLeftCommand().AddTo(editor, this);
			new EditRectangleSameTopCommand().AddTo(editor, this);
			new EditRectangleSameSizeCommand().AddTo(editor, this);
		}
	}
}
