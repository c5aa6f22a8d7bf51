/*
 * Asks for the name and folder of a new capture profile and builds the profile file's Url from
 * them. The folder box starts with CaptureProfileInterchange.ProfilesFolder. Validation refuses an
 * empty name or folder by setting Cancel on the event arguments.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureProfileEditorKit
{
	/// <summary>
	/// Asks for the name and folder of a new profile; the folder is the user's profile folder
	/// unless another is entered.
	/// </summary>
	public class NewProfileDialog : Dialog
	{
		private TextBox mName;
		private TextBox mFolder;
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
			Label folderLabel = new Label();
			folderLabel.Text = "Folder:";
			folderLabel.SetBounds(12, 43, 90, 20);
			mFolder = new TextBox();
			mFolder.Name = "mFolder";
			// Read once when the dialog is built, so later changes to ProfilesFolder do not reach
			// an open dialog.
			mFolder.Text = CaptureProfileInterchange.ProfilesFolder;
			mFolder.SetBounds(105, 40, 220, 20);
			mOK = new Button();
			mOK.Name = "mOK";
			mOK.Text = SharedStrings.DialogOK;
			mOK.SetBounds(169, 76, 75, 23);
			mCancel = new Button();
			mCancel.Name = "mCancel";
			mCancel.Text = SharedStrings.DialogCancel;
			mCancel.DialogResult = DialogResult.Cancel;
			mCancel.SetBounds(250, 76, 75, 23);
			Controls.Add(label);
			Controls.Add(mName);
			Controls.Add(folderLabel);
			Controls.Add(mFolder);
			Controls.Add(mOK);
			Controls.Add(mCancel);
			AcceptButton = mOK;
			CancelButton = mCancel;
			Text = "New Profile";
			ClientSize = new Size(340, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The new profile's file: the name in the folder entered.
		/// </summary>
		public IUrl EnteredUrl
		{
			// Both boxes are trimmed first, so " Web " gives the name Web. The folder Url, the
			// name and the extension capro are combined by Url's constructor on every read.
			get { return new Url(new Url(mFolder.Text.Trim()), mName.Text.Trim(), "capro"); }
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			base.OnValidateInput(e);
			// The || stops at the first failing field, so the folder is not checked when the name
			// is empty.
			if (!ValidateNonEmpty(mName, "Profile name") || !ValidateNonEmpty(mFolder, "folder"))
				e.Cancel = true;
		}
	}
}
