/*
 * Activation-method page of the license-entry wizard, where the user picks Internet or phone
 * activation. On each activation it clears the wizard's next page, then forces the web option for
 * trial-extender keys. It then calls OnUpdateUI, which reads the chosen method and sets both the
 * next page and the info text. Each step reads the product key from the root dialog's property bag
 * under "LicenseKey", which is how this page shares state with the other wizard pages. When the
 * page is validated on the web path with an evaluation key, OnValidateInput writes placeholder
 * user details into that same bag.
 */
namespace TELTATRO.LicensingKit
{
    using System;
    using System.Windows.Forms;
    using TELTATRO.AppKit;
    using TELTATRO.CoreKit;

    //------------------------------------------------------------
    // EnterLicenseSelectMethodDialogPage class
    //------------------------------------------------------------
    public partial class EnterLicenseSelectMethodDialogPage : Dialog
    {
        /// <summary>
        /// The explicit cast turns a null WizardDialog into null, but a host wizard of any other
        /// type throws InvalidCastException instead of returning null.
        /// </summary>
        public EnterLicenseWizardDialog EnterLicenseWizardDialog { get { return (EnterLicenseWizardDialog) this.WizardDialog; } }
        
        //-----------------------------------------------------------
        // ctor
        //-----------------------------------------------------------
        public EnterLicenseSelectMethodDialogPage()
        {
            this.InitializeComponent();
        }

        
        //-----------------------------------------------------------
        // InitLocalizedStrings
        //-----------------------------------------------------------
        public override void InitLocalizedStrings()
        {
            // This overwrites the designer texts set in InitializeComponent, so what the user sees
            // comes from these calls.
            base.InitLocalizedStrings();
            
            web.Text            = S.Get( 167, "Activate over the Internet" );
            phone.Text          = S.Get( 104, "Activate over the phone");
            sync_Method.Text    = S.Get( 61, "Action" );
            groupBox1.Text      = S.Get( 63, "Info" );
            this.Text           = S.Get( 15, "Start" );
        }
        

        //-----------------------------------------------------------
        // OnControlClicked
        //-----------------------------------------------------------
        protected override bool OnControlClicked( Control c )
        {
            return base.OnControlClicked( c );
        }

        
        //-----------------------------------------------------------
        // OnDialogActivated
        //-----------------------------------------------------------
        protected override void OnDialogActivated( EventArgs e )
        {
            base.OnDialogActivated( e );
            if (!this.PreviewMode)
            {
                this.WizardDialog.WizardSubheading = S.Get( 105, "Select activation method");
                // The next page is cleared here and set again by OnUpdateUI at the end of this
                // method. If neither radio button is checked, OnUpdateUI matches no branch and the
                // page is left with no next page.
                WizardDialog.SetNextPage( null );
                this.WizardDialog.MakeCancelButtonCancelButton();
            
                if (EnterLicenseWizardDialog != null)
                {
                
                    // The key is shared with the other wizard pages through the root dialog's
                    // property bag.
                    string productKey = this.RootDialog.PropertyBag.GetString("LicenseKey");
                    // Trial-extender keys can only be activated over the web. Phone is unchecked
                    // and disabled, and web is checked and focused, so the OnUpdateUI call below
                    // takes the "web" branch.
                    if (EnterLicenseWizardDialog.LicenseController.IsTrialExtender(productKey))
                    {
                        // no phone just web.
                        phone.Checked = false;
                        phone.Enabled = false;

                        web.Checked = true;
                        web.Select();
                    }
                }
            }
            // This runs in preview mode too, but there OnUpdateUI returns right after its base
            // call without touching the wizard.
            OnUpdateUI( null );
        }

        
        //-----------------------------------------------------------
        // OnDialogInit
        //-----------------------------------------------------------
        protected override void OnDialogInit( EventArgs e )
        {
            base.OnDialogInit( e );
        }

        
        //-----------------------------------------------------------
        // OnDialogVisible
        //-----------------------------------------------------------
        protected override void OnDialogVisible( EventArgs e )
        {
            base.OnDialogVisible( e );
        }

        
        //-----------------------------------------------------------
        // OnSelectedIndexChanged
        //-----------------------------------------------------------
        protected override void OnSelectedIndexChanged(Control c)
        {
            base.OnSelectedIndexChanged( c );
        }

        
        //-----------------------------------------------------------
        // OnUpdateUI
        //-----------------------------------------------------------
        protected override void OnUpdateUI( Control c )
        {
            base.OnUpdateUI( c );
            // A preview page has no live wizard state to change, so everything after the base call
            // is skipped.
            if (PreviewMode)
                return;

            
            // The values compared below, "web" and "phone", are the Tag strings of the two radio
            // buttons.
            string method = this.GetControlString(sync_Method);
            if (method == "web")
            {
                
                string nextPage = String.Empty;
                string productKey = this.RootDialog.PropertyBag.GetString("LicenseKey");

                // Example: a trial-extender key on the web path goes to "Register" and shows
                // message 106, while an ordinary paid key goes to "UserInfo" and shows message
                // 107.
                if (EnterLicenseWizardDialog.LicenseController.IsEvaluationKey( productKey ) || EnterLicenseWizardDialog.LicenseController.IsTrialExtender( productKey ))
                {
                    nextPage  = "Register";
                }
                else
                {
                    nextPage    = "UserInfo";
                }
                this.WizardDialog.FinishAction = null;
                this.WizardDialog.SetNextPage( nextPage );
                this.WizardDialog.MakeCancelButtonCancelButton();

                if (EnterLicenseWizardDialog.LicenseController.IsTrialExtender( productKey ))
                {
                    mInfoLabel.Text     = S.Get( 106, "To extend your trial your product must contact the TorbeTra activation servers to validate the trial extender key.");
                }
                else
                {
                    mInfoLabel.Text     = S.Get( 107, "This method will have your product contact the TorbeTra activation service to activate.");
                }

            }
            else if (method == "phone")
            {
                this.WizardDialog.FinishAction = null;
                this.WizardDialog.SetNextPage( "Phone" );
                this.WizardDialog.MakeCancelButtonCancelButton();

                mInfoLabel.Text      = S.Get( 108, "This method will have you call a TorbeTra customer service representative in order to activate your product.");
            }
        }

        
        //-----------------------------------------------------------
        // OnValidateInput
        //-----------------------------------------------------------
        protected override void OnValidateInput( System.ComponentModel.CancelEventArgs e )
        {
            // This override never sets e.Cancel, so the choice of method itself never blocks
            // leaving the page.
            base.OnValidateInput( e );
            string syncMethod = this.GetControlString( sync_Method );
            if (syncMethod == "web" )
            {
                string productKey = RootDialog.PropertyBag.GetString( "LicenseKey" );

                // On the web path, OnUpdateUI sends evaluation keys to "Register" rather than
                // "UserInfo". Here the first name, last name and email entries of the shared bag
                // are filled with the fixed "evaluationuser" value instead. Trial-extender keys
                // get no placeholders.
                if (EnterLicenseWizardDialog.LicenseController.IsEvaluationKey( productKey ))
                {
                    RootDialog.PropertyBag[ "FirstName" ] = "evaluationuser";
                    RootDialog.PropertyBag[ "LastName" ]  = "evaluationuser";
                    RootDialog.PropertyBag[ "EmailAddress" ]  = "evaluationuser";
                }
            }

        }
    }
}
