/*
 * Drives the opening page of the license-entry wizard, where the user picks one of four radio
 * options: enter a key, buy one, start the trial, or use free review. The page reads trial and
 * license state from the owning EnterLicenseWizardDialog's LicenseController. On each UI update it
 * enables the options, fills the limitations text, and tells the wizard whether Next leads to the
 * "Start" page or Finish ends with a "try" or "freereview" action. When moving forward with the
 * purchase option, validation runs a purchase dialog and stores the bought key in the root
 * property bag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.LicensingKit {
	public partial class EnterLicenseContributorFrontPageDialogPage : Dialog {

		public EnterLicenseWizardDialog EnterLicenseWizardDialog {
			get {
				return (EnterLicenseWizardDialog)WizardDialog;
			}
		}	
		
		
		public EnterLicenseContributorFrontPageDialogPage() {
			InitializeComponent();
		}

		public override void InitLocalizedStrings() {
			base.InitLocalizedStrings();
			mLicense.Text = S.Get(C.eEnterLicense11EnterLicense_01, "I have a license key");
			mPurchase.Text= S.Get(C.eEnterLicense12EnterLicense_01, "I want to purchase a license key");
			mTry.Text = S.Get(C.eEnterLicense13EnterLicense_01, "I want to try out the software");
			mFreeReview.Text = S.Get(C.eEnterLicense163EnterLicense_01, "I want to use the free review mode");
			Text = S.Get(C.eEnterLicense15EnterLicense_01, "Start");
		}

		protected override bool OnControlClicked(Control c) {
			return base.OnControlClicked(c);
        }

		protected override void OnDialogActivated(EventArgs e) {
			base.OnDialogActivated(e);
            // In preview mode the wizard heading and the cancel button are left alone; they are
            // only set when the page runs in a live wizard.
            if (PreviewMode == false) {
				WizardDialog.WizardSubheading = S.Get(C.eEnterLicense7EnterLicense_01, "Welcome");
				WizardDialog.MakeCancelButtonCancelButton();
			}
			// The page opens with the license option focused and the day counter blank; OnUpdateUI
			// fills the counter only when the trial option is chosen.
			mLicense.Select();
			mRemainingDays.Text ="";
		}

		protected override void OnDialogInit(EventArgs e) {
			base.OnDialogInit(e);

		}

		protected override void OnDialogVisible(EventArgs e) {
			base.OnDialogVisible(e);
		}

		protected override void OnSelectedIndexChanged(Control c) {
			base.OnSelectedIndexChanged(c);
		}

		protected override void OnUpdateUI(Control c) {
			base.OnUpdateUI(c);
		    if (PreviewMode == true) {
                return;
            }

			EnterLicenseWizardDialog w = EnterLicenseWizardDialog;

		    if (w.PreviewMode == true) {
                return;
            }

			// Any count below one counts as expired. With 0 days left, the trial and purchase
			// options are disabled. Once a license is valid, every option except the license one
			// is disabled.
			bool trialHasExpired = w.LicenseController.TrialDaysLeft < 1;
			
			mTry.Enabled = !trialHasExpired && !w.LicenseOK;
			mPurchase.Enabled = !trialHasExpired && !w.LicenseOK;
			mFreeReview.Enabled = !w.LicenseOK;
			if (EnterLicenseWizardDialog.LicenseController != null) {
				if (EnterLicenseWizardDialog.LicenseController.TrialDaysLeft < 1) {
					mLimitations.Text = S.Get(C.eEnterLicense8EnterLicense_01, "Your trial period has ended.");
				} else {
					mLimitations.Text = EnterLicenseWizardDialog.LicenseController.TrialLimitations;
				}
			}	            
			// Only one radio option is checked at a time. The first two go on to the "Start" page
			// with no finish action and show the limitations and day count only after the trial
			// has ended. The last two end the wizard with a named finish action.
			if (mLicense.Checked == true) {
				WizardDialog.SetNextPage("Start");
				WizardDialog.FinishAction = null;
				mLimitations.Visible = trialHasExpired;
				mRemainingDays.Visible = trialHasExpired;
			} else if (mPurchase.Checked == true) {
				WizardDialog.SetNextPage("Start");
				WizardDialog.FinishAction = null;
				mLimitations.Visible = trialHasExpired;
				mRemainingDays.Visible = trialHasExpired;
			} else if (mTry.Checked == true) {
				WizardDialog.SetNextPage(null);	//Wizard Finish 
				WizardDialog.FinishAction = "try";
				// With 5 days left, the localized format string gives "5 days left".
				mRemainingDays.Text = string.Format(S.Get(C.eEnterLicense9EnterLicense_01, "{0} days left"), (object)w.LicenseController.TrialDaysLeft);
				mLimitations.Visible = true;
				mRemainingDays.Visible = true;
			}  else if (mFreeReview.Checked == true) {
				WizardDialog.SetNextPage(null);	//Wizard Finish 
				WizardDialog.FinishAction = "freereview";
				if (EnterLicenseWizardDialog.LicenseController != null) {
					// This replaces the trial limitations text set above with the free-review
					// limitations.
					mLimitations.Text = EnterLicenseWizardDialog.LicenseController.FreeReviewLimitations;
				}
				mLimitations.Visible = true;
				mRemainingDays.Visible = false;
			} 
		}

		protected override void OnValidateInput(CancelEventArgs e) {
			// Going back needs no check, so the purchase dialog only runs when moving forward.
			if (WizardDialog.IsGoingBack == true) {
				base.OnValidateInput(e); //Don't do anything in Back is clicked
                return;
			}

			if (mPurchase.Checked == true) {
				using (PurchaseLicenseDialog dialog = new PurchaseLicenseDialog()) {
                    dialog.LicenseController = EnterLicenseWizardDialog.LicenseController;
                    dialog.PropertyBag = RootDialog.PropertyBag;
					// The purchase dialog shares the root property bag. On OK its license is
					// stored under "LicenseKey". On any other result the page change is cancelled
					// and the user stays on this page.
					DialogResult ret = dialog.Run(this);
					if (ret == DialogResult.OK) {
                        RootDialog.PropertyBag["LicenseKey"] = dialog.License;
					} else {
						e.Cancel = true;
                        return;
					}
				}
			}
			base.OnValidateInput(e);
		}
    }
}
