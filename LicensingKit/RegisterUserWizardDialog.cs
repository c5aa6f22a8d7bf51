/*
 * Four-page wizard (Start, UserInfo, Register, End) that registers the product through a
 * LicenseController the caller assigns. OnDialogInit fills the shared property bag from the
 * controller's saved registration values. Each page that passes validation writes its fields back
 * into that bag and stores the bag through UserRegistrationRegistry. The Register page reads those
 * fields to send the request. LicenseController must be set before the dialog initialises, because
 * OnDialogInit, OnValidatePageInput and OnCancelDialog all use it without a null check.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.LicensingKit
{
    public class RegisterUserWizardDialog : WizardDialog
    {
        /// <summary>
        /// Null until assigned through the LicenseController property.
        /// </summary>
        protected LicenseController mLicenseController;
        private System.ComponentModel.IContainer components;

        public RegisterUserWizardDialog()
        {
            ShowCheckBox.Visible = false;

            // These page names are the keys that SetNextPage and SelectPage take. For example, the
            // Register page sets "End" after a successful registration.
            AddPage(new RegisterUserStartDialogPage(), "Start");
            AddPage(new RegisterUserInfoDialogPage(), "UserInfo");
            AddPage(new RegisterUserRegisterDialogPage(), "Register");
            AddPage(new RegisterUserEndDialogPage(), "End");


            var url = new Url("resources:Images/EnterLicenseWizardIcon.ico");
            this.WizardIcon = ExternalImageManager.Shared.GetImage(url);

            this.WizardHeading = string.Format(S.Get(87, "Please register your copy of {0}"), TELTATRO.AppKit.Application.Shared.Title);
            this.WizardSubheading = "";


            // No finish action is set at the start, and the Register page clears it again when
            // activated.
            FinishAction = null;

            this.Text = S.Get(76, "Register Program");

            // PropertyBag and AcceptPropertyBag are the same object. Fields saved on validation
            // are therefore visible to later pages and to the registry store.
            this.PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
            this.AcceptPropertyBag = this.PropertyBag;
        }

        public LicenseController LicenseController
        {
            get { return mLicenseController; }
            set { mLicenseController = value; }
        }
        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();

            this.Text = S.Get(117, "RegisterUserWizardDialog");
        }
        public override void OnValidatePageInput(Dialog sender, CancelEventArgs e)
        {
            base.OnValidatePageInput(sender, e);

            // A page that fails validation updates neither the bag nor the stored registration
            // values.
            if (e.Cancel) return;

            // The whole accepted bag is stored each time, not only the fields of the page that
            // sent the event.
            sender.SaveToPropertyBag(AcceptPropertyBag);

            LicenseController.UserRegistrationRegistry.Set(AcceptPropertyBag);
        }

        protected override bool OnControlClicked(Control c)
        {
            // The accept button jumps straight to End. It clears page history, leaves no next page
            // or finish action and refreshes the UI. Returning true marks the click as handled, so
            // the base handler is skipped.
            if (c == AcceptButton)
            {
                ClearPageHistory();

                SetNextPage(null);

                FinishAction = null;

                SelectPage("End");

                OnUpdateUI(null);

                return true;
            }

            return base.OnControlClicked(c);
        }

        protected override void OnDialogInit(EventArgs e)
        {
            base.OnDialogInit(e);

            this.Text = string.Format(S.Get(77, "Register {0}"), GlobalVariables.ProgramTitle);

            // Each field defaults to an empty string when nothing has been saved, so a first run
            // starts with blank fields.
            PropertyBag["EmailAddress"] = LicenseController.UserRegistrationRegistry.GetString("EmailAddress", string.Empty);
            PropertyBag["FirstName"] = LicenseController.UserRegistrationRegistry.GetString("FirstName", string.Empty);
            PropertyBag["LastName"] = LicenseController.UserRegistrationRegistry.GetString("LastName", string.Empty);
            PropertyBag["MiddleInitial"] = LicenseController.UserRegistrationRegistry.GetString("MiddleInitial", string.Empty);
            PropertyBag["Address1"] = LicenseController.UserRegistrationRegistry.GetString("Address1", string.Empty);
            PropertyBag["Address2"] = LicenseController.UserRegistrationRegistry.GetString("Address2", string.Empty);
            PropertyBag["City"] = LicenseController.UserRegistrationRegistry.GetString("City", string.Empty);
            PropertyBag["State"] = LicenseController.UserRegistrationRegistry.GetString("State", string.Empty);
            PropertyBag["ZipCode"] = LicenseController.UserRegistrationRegistry.GetString("ZipCode", string.Empty);
            PropertyBag["Country"] = LicenseController.UserRegistrationRegistry.GetString("Country", string.Empty);
            PropertyBag["Company"] = LicenseController.UserRegistrationRegistry.GetString("Company", string.Empty);
            PropertyBag["Phone"] = LicenseController.UserRegistrationRegistry.GetString("Phone", string.Empty);
        }

        protected override void OnCancelDialog(CancelEventArgs e)
        {
            // Check to see if program is registered.  Give user an opportunity to back out and finish.
            if (!mLicenseController.IsRegistered)
            {
                var message = new System.Text.StringBuilder();

                message.AppendLine(S.Get(118, "Are you sure you want to cancel the product registration?"));

                message.AppendLine(string.Empty);

                // The controller's RegisterBenefits text follows the question after one blank
                // line.
                message.Append(mLicenseController.RegisterBenefits);

                UA.Message = message.ToString();

                var shouldQuit = UA.ConfirmYesNo();

                // Answering No sets e.Cancel and keeps the wizard open. Answering Yes, or an
                // already registered controller, falls through to the base cancel handling.
                if (!shouldQuit)
                {
                    e.Cancel = true;

                    return;
                }
            }

            base.OnCancelDialog(e);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "RegisterUserWizardDialog";
        }
        #endregion
    }
}
