using System;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.LicensingKit
{
	/// <summary>
	/// Last wizard page: tells the user the product is activated (or the trial extended) and lets
	/// Finish close the wizard with success.
	/// </summary>
	public class EnterLicenseEndDialogPage : TELTATRO.AppKit.Dialog
	{
		private System.Windows.Forms.Label mLabel;

		/// <summary>
		/// Casts the hosting wizard to its concrete type; valid only while this page is hosted by
		/// an EnterLicenseWizardDialog.
		/// </summary>
		public EnterLicenseWizardDialog EnterLicenseWizardDialog
		{
			get { return (EnterLicenseWizardDialog)base.WizardDialog; }
		}

		public EnterLicenseEndDialogPage()
		{
			mLabel = new Label { Location = new Point(21, 20), Size = new Size(618, 143), Name = "mLabel" };
			Controls.Add(mLabel);
			ClientSize = new Size(653, 215);
			Name = "EnterLicenseEndDialogPage";
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			Text = S.Get(184, "End");
		}

		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated(e);

			if (!PreviewMode)
			{
				EnterLicenseWizardDialog wizard = EnterLicenseWizardDialog;
				wizard.WizardSubheading = S.Get(185, "Activation complete");
				wizard.SetNextPage(null);
				wizard.FinishAction = "close-success";
				wizard.RegistrationOK = true;
				// Back would run the activation again.
				wizard.BackButton.Enabled = false;
				wizard.MakeCancelButtonCloseButton();
				mLabel.Text = wizard.InTrial
					? String.Format(S.Get(186, "Your trial of {0} has been extended."), GlobalVariables.ProgramTitle)
					: String.Format(S.Get(187, "Congratulations! {0} has been activated."), GlobalVariables.ProgramTitle);
			}
		}
	}
}
