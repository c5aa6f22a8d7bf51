/*
 * Options page holding a single labelled text box for the gradient's angle.
 */
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;

namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// The angle of the gradient, in degrees.
	/// </summary>
	public class GradientAdvancedDialogPage : Dialog
	{
		public GradientAdvancedDialogPage()
		{
			Text = S.Get(25, "Advanced");
			ClientSize = new Size(300, 50);
			Label l = new Label();
			l.Text = S.Get(26, "Angle:");
			l.SetBounds(10, 13, 80, 20);
			TextBox t = new TextBox();
			// The box has no handler of its own; this name is its only link to the angle value.
			t.Name = "sync_attribute_Angle";
			t.SetBounds(95, 10, 190, 20);
			Controls.Add(l);
			Controls.Add(t);
		}
	}
}
