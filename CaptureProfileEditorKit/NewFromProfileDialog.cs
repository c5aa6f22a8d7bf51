/*
 * Lets the user pick a capture profile and returns the chosen profile's Url. OnDialogInit fills
 * the list from CaptureProfileInterchange with the user's profiles plus the current profile,
 * sorted, with the current one selected. OnUpdateUI keeps OK disabled while nothing is selected.
 */
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureProfileEditorKit
{
	/// <summary>
	/// Chooses the capture profile a new capture is made with; the current profile is chosen at
	/// first.
	/// </summary>
	public class NewFromProfileDialog : Dialog
	{
		private ListBox mProfiles;
		private Button mOK;
		private Button mCancel;

		public NewFromProfileDialog()
		{
			mProfiles = new ListBox();
			mProfiles.Name = "mProfiles";
			mProfiles.SetBounds(12, 12, 300, 160);
			mProfiles.DisplayMember = "Text";
			mOK = new Button();
			mOK.Name = "mOK";
			mOK.Text = SharedStrings.DialogOK;
			mOK.SetBounds(156, 182, 75, 23);
			mCancel = new Button();
			mCancel.Name = "mCancel";
			mCancel.Text = SharedStrings.DialogCancel;
			mCancel.DialogResult = DialogResult.Cancel;
			mCancel.SetBounds(237, 182, 75, 23);
			Controls.Add(mProfiles);
			Controls.Add(mOK);
			Controls.Add(mCancel);
			AcceptButton = mOK;
			CancelButton = mCancel;
			Text = "New from Profile";
			ClientSize = new Size(324, 216);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The chosen profile.
		/// </summary>
		public IUrl SelectedProfile
		{
			get
			{
				// Each item wraps the Url, with the name without extension as Text, which the list
				// shows through DisplayMember; with no selection the result is null.
				DialogItem item = mProfiles.SelectedItem as DialogItem;
				return item == null ? null : (IUrl)item.Value;
			}
		}

		protected override void OnDialogInit(System.EventArgs e)
		{
			base.OnDialogInit(e);
			IUrl current = CaptureProfileInterchange.GetCurrentProfileUrl();
			// A current profile that is unset, or whose file no longer exists, is replaced by
			// GetUserProfile's result, so the selection step below has a Url to match.
			if (current == null || !current.DoesFileExist())
				current = CaptureProfileInterchange.GetUserProfile(true);
			UrlList profiles = CaptureProfileInterchange.GetUserProfiles();
			// AddUnique keeps the current profile from being listed twice when it is already among
			// the user's profiles.
			profiles.AddUnique(current.ToUrl());
			profiles.Sort();
			foreach (Url url in profiles)
			{
				mProfiles.Items.Add(new DialogItem(url, url.NameWithoutExtension));
				// If no item equals the current profile, nothing is selected and OK stays
				// disabled.
				if (url.Equals(current))
					mProfiles.SelectedIndex = mProfiles.Items.Count - 1;
			}
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);
			mOK.Enabled = mProfiles.SelectedItem != null;
		}
	}
}
