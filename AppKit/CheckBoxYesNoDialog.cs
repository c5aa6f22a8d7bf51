/*
 * Shows a fixed-size dialog, centred on its parent, with a message label, a check box below it,
 * and Yes and No buttons. The caption, message and check-box text are write-only properties, so
 * they must be set before the dialog is shown. Each button carries its own DialogResult, so a
 * click closes the dialog with Yes or No. CheckBoxChecked can still be read after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Asks a Yes/No question with a check box under it (e.g. "Do this for all conflicts.").
	/// </summary>
	public class CheckBoxYesNoDialog : Dialog
	{
		#region Local Data
		private Label mMessage = new Label();
		private CheckBox mCheckBox = new CheckBox();
		private Button mYes = new Button();
		private Button mNo = new Button();
		#endregion

		#region Constructors
		public CheckBoxYesNoDialog()
		{
			mMessage.Name = "mMessage";
			mMessage.Location = new Point(12, 12);
			mMessage.Size = new Size(396, 80);
			mCheckBox.Name = "mCheckBox";
			mCheckBox.Location = new Point(12, 96);
			mCheckBox.Size = new Size(396, 20);
			mYes.Name = "mYes";
			mYes.Text = "&Yes";
			mYes.DialogResult = DialogResult.Yes;
			mYes.Location = new Point(252, 124);
			mNo.Name = "mNo";
			mNo.Text = "&No";
			mNo.DialogResult = DialogResult.No;
			mNo.Location = new Point(333, 124);
			Controls.AddRange(new Control[] { mMessage, mCheckBox, mYes, mNo });
			// Pressing Escape acts as a click on No, giving DialogResult.No.
			CancelButton = mNo;
			ClientSize = new Size(420, 158);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}
		#endregion

		#region Properties
		public string Caption
		{
			set { Text = value; }
		}

		public string Message
		{
			set { mMessage.Text = value; }
		}

		public string CheckBoxText
		{
			set { mCheckBox.Text = value; }
		}

		public bool CheckBoxChecked
		{
			get { return mCheckBox.Checked; }
		}
		#endregion
	}
}
