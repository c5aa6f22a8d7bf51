/*
 * Page of four labelled text boxes for the gradient's name, comment and two colours, laid out by
 * AddField.
 */
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;

namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// The gradient's name, comment and its two colours (HTML colours such as #FF8000).
	/// </summary>
	public class GradientBasicDialogPage : Dialog
	{
		public GradientBasicDialogPage()
		{
			Text = S.Get(20, "Basic");
			ClientSize = new Size(300, 130);
			// Rows sit 28 pixels apart at 10, 38, 66 and 94; the last box ends at 114, inside the
			// 130-pixel client height.
			AddField(S.Get(21, "Name:"), "sync_attribute_GradientMetaName", 10);
			AddField(S.Get(22, "Comment:"), "sync_attribute_GradientMetaComment", 38);
			AddField(S.Get(23, "Start color:"), "sync_attribute_StartColor", 66);
			AddField(S.Get(24, "End color:"), "sync_attribute_EndColor", 94);
		}

		private void AddField(string label, string name, int top)
		{
			Label l = new Label();
			l.Text = label;
			// The label is placed 3 pixels lower than its box so its text lines up with the box's
			// text.
			l.SetBounds(10, top + 3, 80, 20);
			TextBox t = new TextBox();
			t.Name = name;
			t.SetBounds(95, top, 190, 20);
			Controls.Add(l);
			Controls.Add(t);
		}
	}
}
