/*
 * Runs the first page of the user-registration wizard. It labels its two boxes, points Next at the
 * "UserInfo" page, and fills the process note and the benefits text, the latter from the wizard's
 * LicenseController.
 */
using System;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.LicensingKit {
	public partial class RegisterUserStartDialogPage : Dialog {

		public RegisterUserWizardDialog RegisterUserWizardDialog {
			get {
				return (RegisterUserWizardDialog)WizardDialog;
			}
		}	
		
		
		public RegisterUserStartDialogPage() {
			InitializeComponent();
		}

		public override void InitLocalizedStrings() {
			base.InitLocalizedStrings();
			groupBox1.Text = S.Get(C.eRegUser63RegisterUser_01, "Info");
			mProcess.Text = S.Get(C.eRegUser115RegisterUser_01, "Registration Process");
			Text = S.Get(C.eRegUser15RegisterUser_01, "Start");
		}

		protected override void OnDialogActivated(EventArgs e) {
			base.OnDialogActivated(e);
			if (PreviewMode == false) {
				WizardDialog.WizardSubheading = "";
				// Each activation points Next at "UserInfo" and clears the wizard subheading.
				WizardDialog.SetNextPage("UserInfo");	
				WizardDialog.MakeCancelButtonCancelButton();
			}
		}

		protected override void OnDialogInit(EventArgs e) {
			base.OnDialogInit(e);
			// In preview mode the texts set at design time stay, because neither the wizard nor
			// its controller is consulted.
			if (PreviewMode == false) {
				richTextBox2.Text = S.Get(C.eRegUser116RegisterUser_01, "You must have an active internet connection in order to register your product. On the following screen your user information will be taken then sent to the TorbeTra registration server.");
				if (RegisterUserWizardDialog != null) {
					richTextBox1.Text = RegisterUserWizardDialog.LicenseController.RegisterBenefits;
				}
			}
		}
	}
}
