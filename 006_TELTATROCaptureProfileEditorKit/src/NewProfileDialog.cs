using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureProfileEditorKit
{
	/// <summary>
	/// Asks for the name of a new profile; it goes into the user's profile folder.
	/// </summary>
	public class NewProfileDialog : Dialog
	{
		private TextBox mName;
		private Button mOK;
		private Button mCancel;

		public NewProfileDialog()
		{
			Label label = new Label();
			label.Text = "Profile name:";
			label.SetBounds(12, 15, 90, 20);
			mName = new TextBox();
			mName.Name = "mName";
			mName.SetBounds(105, 12, 220, 20);
			mOK = new Button();
			mOK.Name = "mOK";
			mOK.Text = SharedStrings.DialogOK;
			mOK.SetBounds(169, 48, 75, 23);
			mCancel = new Button();
			mCancel.Name = "mCancel";
			mCancel.Text = SharedStrings.DialogCancel;
			mCancel.DialogResult = DialogResult.Cancel;
			mCancel.SetBounds(250, 48, 75, 23);
			Controls.Add(label);
			Controls.Add(mName);
			Controls.Add(mOK);
			Controls.Add(mCancel);
			AcceptButton = mOK;
			CancelButton = mCancel;
			Text = "New Profile";
			ClientSize = new Size(340, 82);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The new profile's file: the name in the user's profile folder.
		/// </summary>
		public IUrl EnteredUrl
		{
			get { return new Url(new Url(CaptureProfileInterchange.ProfilesFolder), mName.Text.Trim(), "capro"); }
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			base.OnValidateInput(e);
			if (!ValidateNonEmpty(mName, "Profile name"))
				e.Cancel = true;
		}
	}
}
