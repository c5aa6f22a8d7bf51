// Stand-in for the format tool strip of TELTATRO.CaptureControllerKit: the text style commands.
using System.Windows.Forms;
using TELTATRO.AppKit;

namespace TELTATRO.CaptureControllerKit
{
	public class CaptureFormatCustomToolStrip : ToolStrip
	{
		public CaptureFormatCustomToolStrip(Editor editor)
		{
			Text = "Format";
			new FormatTextBoldCommand().AddTo(editor, this);
			new FormatTextItalicCommand().AddTo(editor, this);
			new FormatTextUnderlineCommand().AddTo(editor, this);
		}
	}
}
