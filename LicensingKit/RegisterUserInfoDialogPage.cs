/*
 * Registration wizard page that builds a labelled text box for each entry in smFields in a
 * two-column grid. When activated, it fills the boxes from the root dialog's AcceptPropertyBag
 * and, outside preview mode, sets the wizard subheading and points Next at the "Register" page.
 * Moving forward requires first name, last name and an e-mail address, which are the three fields
 * drawn in bold. Going back skips these checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;

namespace TELTATRO.LicensingKit
{
	/// <summary>
	/// Registration wizard page that takes the user's details; each sync_ box is saved to the bag
	/// under its name for the register call. Name and e-mail address are required.
	/// </summary>
	public class RegisterUserInfoDialogPage : Dialog
	{
		#region Local Data
		/// <summary>
		/// The order fixes the layout: even indexes go in the left column and odd ones in the
		/// right, two per row, six rows in all.
		/// </summary>
		private static readonly string[] smFields = { "FirstName", "MiddleInitial", "LastName", "EmailAddress", "Company",
			"Address1", "Address2", "City", "State", "ZipCode", "Country", "Phone" };
		#endregion

		#region Default
		public RegisterUserInfoDialogPage()
		{
			for (int i = 0; i < smFields.Length; i++)
			{
				// For example, i = 3 (EmailAddress) lands in the right column at x = 21 + 320 =
				// 341, on the second row at y = 12 + 30 = 42.
				Label label = new Label { Location = new Point(21 + 320 * (i % 2), 12 + 30 * (i / 2)), Size = new Size(100, 20), Text = smFields[i] };
				// Indexes 0, 2 and 3 are FirstName, LastName and EmailAddress; this bolding must
				// stay in step with the checks in OnValidateInput.
				if (i == 0 || i == 2 || i == 3)
					label.Font = new Font(label.Font, FontStyle.Bold);
				Controls.Add(label);
				// Each box sits 2 pixels above its label so their texts line up; the sync_ name
				// ties the box to its bag entry.
				Controls.Add(new TextBox { Location = new Point(125 + 320 * (i % 2), 10 + 30 * (i / 2)), Size = new Size(200, 20), Name = "sync_" + smFields[i] });
			}
			ClientSize = new Size(653, 215);
			Name = "RegisterUserInfoDialogPage";
		}
		#endregion

		#region Localization
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			Text = S.Get(15, "Start");
		}
		#endregion

		#region Event Handling
		protected override void OnDialogActivated(EventArgs e)
		{
			// Loading before the base call means the boxes show values the user entered earlier
			// when the page is returned to.
			LoadFromPropertyBag(RootDialog.AcceptPropertyBag);
			base.OnDialogActivated(e);

			// In preview mode the wizard is not driven, so only the fields are shown.
			if (!PreviewMode)
			{
				WizardDialog.WizardSubheading = S.Get(37, "Enter your information. (Items in bold are required)");
				WizardDialog.SetNextPage("Register");
				WizardDialog.MakeCancelButtonCancelButton();
			}
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			// Going back never blocks the user, even if the required fields are empty.
			if (WizardDialog.IsGoingBack)
				base.OnValidateInput(e);
			else if (!ValidateNonEmpty(Controls["sync_FirstName"], S.Get(39, "First Name")))
				e.Cancel = true;
			else if (!ValidateNonEmpty(Controls["sync_LastName"], S.Get(40, "Last Name")))
				e.Cancel = true;
			else if (!ValidateEmailAddress(Controls["sync_EmailAddress"], false, S.Get(38, "Email Address")))
				e.Cancel = true;
			else
				base.OnValidateInput(e);
		}
		#endregion
	}
}
