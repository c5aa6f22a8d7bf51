/*
 * Activates the product by phone inside the license wizard. When shown outside preview mode, the
 * page fills the read-only key box from the wizard's property bag and the machine box from this
 * machine's fingerprint, and points Next at the End page. When moving forward, the page checks the
 * typed activation code against that key, the fingerprint, the e-mail address, the brand's product
 * code and the program version. A code that fails keeps the wizard on this page. A code that
 * passes is saved with the current time in the license controller's data file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.LicensingKit
{
	/// <summary>
	/// Wizard page for activating by phone: shows the license key and this machine's id to read to
	/// customer service, and takes the activation code they give, which must verify before moving on.
	/// </summary>
	public class EnterLicensePhoneDialogPage : TELTATRO.AppKit.Dialog
	{
		private System.Windows.Forms.Label mInfoLabel;
		private System.Windows.Forms.Label mKeyLabel;
		private System.Windows.Forms.TextBox mKey;
		private System.Windows.Forms.Label mMachineLabel;
		private System.Windows.Forms.TextBox mMachineID;
		private System.Windows.Forms.Label mEmailLabel;
		private System.Windows.Forms.TextBox sync_EmailAddress;
		private System.Windows.Forms.Label mCodeLabel;
		private System.Windows.Forms.TextBox mActivationCode;

		/// <summary>
		/// Casts the hosting wizard to its concrete type; valid only while this page is hosted by
		/// an EnterLicenseWizardDialog.
		/// </summary>
		public EnterLicenseWizardDialog EnterLicenseWizardDialog
		{
			get { return (EnterLicenseWizardDialog)base.WizardDialog; }
		}

		public EnterLicensePhoneDialogPage()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			mInfoLabel = new Label { Location = new Point(21, 12), Size = new Size(618, 40), Name = "mInfoLabel" };
			mKeyLabel = new Label { Location = new Point(21, 60), Size = new Size(150, 20), Name = "mKeyLabel" };
			mKey = new TextBox { Location = new Point(180, 58), Size = new Size(450, 20), ReadOnly = true, Name = "mKey" };
			mMachineLabel = new Label { Location = new Point(21, 88), Size = new Size(150, 20), Name = "mMachineLabel" };
			mMachineID = new TextBox { Location = new Point(180, 86), Size = new Size(450, 20), ReadOnly = true, Name = "mMachineID" };
			mEmailLabel = new Label { Location = new Point(21, 116), Size = new Size(150, 20), Name = "mEmailLabel" };
			sync_EmailAddress = new TextBox { Location = new Point(180, 114), Size = new Size(450, 20), Name = "sync_EmailAddress" };
			mCodeLabel = new Label { Location = new Point(21, 144), Size = new Size(150, 20), Name = "mCodeLabel" };
			mActivationCode = new TextBox { Location = new Point(180, 142), Size = new Size(450, 60), Multiline = true, Name = "mActivationCode" };
			Controls.AddRange(new Control[] { mInfoLabel, mKeyLabel, mKey, mMachineLabel, mMachineID, mEmailLabel, sync_EmailAddress, mCodeLabel, mActivationCode });
			ClientSize = new Size(653, 215);
			Name = "EnterLicensePhoneDialogPage";
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			mInfoLabel.Text = S.Get(179, "Call customer service and give them your license code, machine id and e-mail address. Then enter the activation code they give you.");
			mKeyLabel.Text = S.Get(30, "License Code:");
			mMachineLabel.Text = S.Get(180, "Machine ID:");
			mEmailLabel.Text = S.Get(181, "E-mail Address:");
			mCodeLabel.Text = S.Get(182, "Activation Code:");
			Text = S.Get(104, "Activate over the phone");
		}

		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated(e);

			if (!PreviewMode)
			{
				WizardDialog.WizardSubheading = S.Get(104, "Activate over the phone");
				WizardDialog.SetNextPage("End");
				WizardDialog.MakeCancelButtonCancelButton();
				// The key shown here is also the key the code is checked against, because
				// validation reads mKey.Text. It is empty when the bag holds no "LicenseKey".
				mKey.Text = RootDialog.PropertyBag.GetString("LicenseKey", "");
				mMachineID.Text = GlobalVariables.MachineFingerprint;
			}
			// Focus goes to the code box even in preview mode, since this line sits outside the
			// check.
			mActivationCode.Select();
		}

		/// <summary>
		/// The code must verify against the key, this machine and the e-mail address; then it is
		/// stored and the wizard moves on to the End page.
		/// </summary>
		protected override void OnValidateInput(CancelEventArgs e)
		{
			// Going back skips verification, so the user can leave the page without a valid code.
			if (WizardDialog.IsGoingBack)
			{
				base.OnValidateInput(e);
				return;
			}

			LicenseController controller = EnterLicenseWizardDialog.LicenseController;
			string code = GetControlString(mActivationCode);
			// The machine id is read again from GlobalVariables, not from the text box.
			bool valid = controller.VerifyActivationCode(code, mKey.Text, GlobalVariables.MachineFingerprint,
				GetControlString(sync_EmailAddress), Branding.GetProductCodeForBrand(Branding.Name), GlobalVariables.ProgramVersionValue);
			if (!valid)
			{
				UA.Format(S.Get(183, "The activation code is not correct. Please check it with customer service."));
				UA.ReportException();
				ShowValidationError(mActivationCode);
				// Cancelling keeps the wizard on this page, and nothing is written to the data
				// file.
				e.Cancel = true;
				return;
			}

			// The code and date are stored only after verification passes, and before the base
			// handler runs.
			controller.DataFile.ActivationCode = code;
			controller.DataFile.ActivationDate = DateTime.Now;
			base.OnValidateInput(e);
		}
	}
}
