using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.ActivationCommonKit;
using TELTATRO.LicensingKit;

namespace TELTATRO.LicensingKit
{
    ///<summary>
    ///Dialog to register the license information
    ///</summary>
    public partial class EnterLicenseRegisterDialogPage : Dialog
    {
        ///<summary>
        /// Reference to the EnterLicenseWizardDialog
        ///</summary>
        public EnterLicenseWizardDialog EnterLicenseWizardDialog
        {
            // Throws InvalidCastException if this page is hosted in any wizard other than an
            // EnterLicenseWizardDialog.
            get { return (EnterLicenseWizardDialog)WizardDialog; }
        }

        private PropertyBag mBag;
        /// <summary>
        /// Stays null when ActivateProduct throws; CheckMessage treats null as a network or service
        /// failure and reads ExecContext.LastException.
        /// </summary>
        private AppActivation mActivationStatus;

        public override ProgressBar ProgressBar
        {
            get { return mProgress; }
        }

        public EnterLicenseRegisterDialogPage()
        {
            InitializeComponent();
            // The page runs its activation call on a background thread; the progress bar is driven
            // while that thread runs.
            DelayVisibility = false;
            EnableBackgroundThread = true;
            EnableWhileBackgroundThreadRunningTimer = true;
        }///<function>

        #region Protected Methods
        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();
            label2.Text = S.Get(23, "Waiting for response from vendorix.example...");
            this.Text = S.Get(15, "Start");
        }///<function>

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }///<function>

        protected override bool OnControlClicked(Control c)
        {
            return base.OnControlClicked(c);
        }///<function>

        protected override void OnDialogDeactivated(EventArgs e)
        {
            base.OnDialogDeactivated(e);
        }///<function>

        protected override void OnDialogActivated(EventArgs e)
        {
            base.OnDialogActivated(e);
            if (!PreviewMode)
            {
                WizardDialog.WizardSubheading = S.Get(75, "Activating Product");
                // Clearing the next page and finish action keeps the user from leaving this page
                // until CheckMessage picks a destination.
                WizardDialog.SetNextPage(null);
                WizardDialog.FinishAction = null;
            }
            if (!PreviewMode)
            {
                // Skipped in preview mode, when no real activation runs.
                RootDialog.PropertyBag["ProductKey"] = GlobalVariables.ProgramTitle;
            }
        }///<function>

        protected override void OnDialogInit(EventArgs e)
        {
            base.OnDialogInit(e);
        }///<function>

        protected override void OnDialogVisible(EventArgs e)
        {
            base.OnDialogVisible(e);
        }///<function>

        protected override void OnSelectedIndexChanged(Control c)
        {
            base.OnSelectedIndexChanged(c);
        }///<function>

        protected override void OnUpdateUI(Control c)
        {
            base.OnUpdateUI(c);
            } ///<function>

        ///<summary>
        ///When the user selects the Next or Finish button, this event is invoked
        ///</summary>
        ///<param name="e">The Cancel Event.  Set e.Cancel to true to halt the current back or next action</param>
        protected override void OnValidateInput(System.ComponentModel.CancelEventArgs e)
        {
            // Going back needs no check here; both branches currently just defer to the base
            // validation.
            if (WizardDialog.IsGoingBack)
            {
                base.OnValidateInput(e);
                return;
                } 

            // If no errors, proceed normally.
            base.OnValidateInput(e);
        }///<function>
        #endregion Protected Methods

        #region Private Methods
        ///<summary>
        ///We want a mateque progress bar
        ///</summary>
        protected override void OnStartBackgroundThread(EventArgs e)
        {
            // Marquee style because the service call reports no measurable progress.
            mProgress.Style = ProgressBarStyle.Marquee;
            if (!PreviewMode)
            {
                // Captured on the UI thread before the background task starts, so the worker does
                // not touch the dialog's bag setup.
                mBag = RootDialog.AcceptPropertyBag;
                mBag["UILanguages"] = StringManager.Languages.Save(";");
            }
            
            base.OnStartBackgroundThread(e);
        }///<function>

        ///<summary>
        ///THis is similar to OnGotProgress, except it is called when the background thread has finished executing its tast.
        ///Use this function to do any cleanup needed.
        ///</summary>
        protected override void OnBackgroundThreadFinished(EventArgs e)
        {
            // Reset the progress bar.

            mProgress.Style = ProgressBarStyle.Blocks;
            // Called on the UI thread after the worker ends, so it is safe to update controls and
            // navigate from CheckMessage.
            SetProgress(0, 0);
            CheckMessage();
        }///<function>

        /// <summary>
        /// Order matters: a null status, then service failure codes, then trial mode, and only
        /// after those the returned activation code is verified and stored.
        /// </summary>
        protected void CheckMessage()
        {
            if (null == mActivationStatus)
            {
                //"Something happened that caused the activation process to fail,
                //presumably because the machine was not connected to the internet.
                UA.Format(S.Get(103,
                    "Failed to activate product.\n\nProblem could be network related, please try again later.\n\nInternal error messsage: {0}"),
                    ExecContext.LastException.Message);
                // Returns without navigating, leaving the user on this page.
                UA.ReportException();
                return;
            }
            // Any code other than Ok or ExtendTrialKeyOk counts as a service-side failure and clears
            // LicenseOK.
            if (mActivationStatus.Status != ActivationStatusCode.Ok &&
                mActivationStatus.Status != ActivationStatusCode.ExtendTrialKeyOk)
            {
                // our call in the service failed
                // respond with appropriate message
                EnterLicenseWizardDialog.LicenseOK = false;
                // ReportActivationError shows the message; OutofActivationsForProduct keeps the dialog
                // open so the user gets another try, any other code aborts it.
                EnterLicenseWizardDialog.LicenseController.ReportActivationError(this.mActivationStatus.Status, UA);
                // evidently, form ReportActivationError, we shouldn't CloseDialog, cause what 
                //we need to do is give the user another chance level until we must close.
                if (mActivationStatus.Status != ActivationStatusCode.OutofActivationsForProduct)
                    CloseDialog(DialogResult.Abort);

                return;
            }
            // Trial mode skips code verification entirely and goes straight to the End page.
            if (mActivationStatus.Status == ActivationStatusCode.ExtendTrialKeyOk)
            {
                // want to move ahead to the trial page with these values
                // reset the activation counters so the trail is not immedately flagged as activated
                EnterLicenseWizardDialog.LicenseController.ResetTrialKeyValues();
                EnterLicenseWizardDialog.LicenseOK = true;
                EnterLicenseWizardDialog.InTrial = true;
                // Clearing history stops Back from returning to this page and repeating the
                // activation call.
                WizardDialog.ClearPageHistory();
                WizardDialog.SetNextPage("End");
                // GoNext only runs if Next is enabled; otherwise the user must press it.
                if (WizardDialog.NextButton.Enabled)
                    WizardDialog.GoNext();
                return;
            }
            // Stored before verification, so the subscription date is written even if the code is
            // later rejected.
            if (mActivationStatus.ExpiredDate != null)
            {
                //this is how we get the expired date of the license.
                EnterLicenseWizardDialog.LicenseController.DataFile.SubscriptionCodeDate
                    = mActivationStatus.ExpiredDate;
            }

            // the string version and CheckActivationCode already validate codes so prepare for that
            String licenseKey = RootDialog.PropertyBag.GetString("LicenseKey");
            // These values must match those sent in StartRegisterProcess, or a valid code from the
            // service fails verification.
            String email = RootDialog.PropertyBag.GetString("EmailAddress");
            String productCode = Branding.GetProductCodeForBrand(Branding.Name);
            bool result = EnterLicenseWizardDialog.LicenseController.VerifyActivationCode(
                mActivationStatus.ActivationCode,
                licenseKey, GlobalVariables.MachineFingerprint, email, 
                productCode, GlobalVariables.ProgramVersionValue);
            
            // A rejected code leaves the page without storing ActivationCode or moving on.
            if (!result)
            {
                UA.Format(S.Get(166, "Received activation code from vendorix.example but the code is not correct." +
                    "\n\nPlease contact Vendorix Labs for further assistance."));
                UA.ReportException();
                return;

            }
            else
            {
                //Single code case.
                EnterLicenseWizardDialog.LicenseController.DataFile.ActivationCode =
                    mActivationStatus.ActivationCode;
                if (mActivationStatus.WarnSubscriptionDaysLeft != null)
                {
                    //so now we need to set this on the client to remind users they need
                    //to renew some day in the future.
                    EnterLicenseWizardDialog.LicenseController.DataFile.WarnSubscriptionDaysLeft =
                        mActivationStatus.WarnSubscriptionDaysLeft;
                }
                if (mActivationStatus.EvaluationOnlineActivationChecks != null)
                {
                    // this is only set by online activation when we don't know the checks in advance
                    EnterLicenseWizardDialog.LicenseController.DataFile.EvaluationOnlineActivationChecks
                        = mActivationStatus.EvaluationOnlineActivationChecks;
                    // Counts this online activation as the first of the allowed evaluation checks.
                    EnterLicenseWizardDialog.LicenseController.DataFile.EvaluationOnlineActivationCount = 1;
                }
                // Local time, not UTC.
                EnterLicenseWizardDialog.LicenseController.DataFile.ActivationDate = System.DateTime.Now;
                WizardDialog.SetNextPage("End");
            }
            if (WizardDialog.NextButton.Enabled)
                WizardDialog.GoNext();
        }///<function>

        ///<summary>
        ///Do the actual webservice call to activate phone home activation
        ///</summary>
        protected override void OnDoBackgroundThreadTask(EventArgs e)
        {
            // Runs on the background thread; must not touch UI controls.
            StartRegisterProcess();
        }///<function>

        ///<summary>
        ///Sends the entered license details to the activation web service
        ///</summary>
        protected void StartRegisterProcess()
        {
            String licenseKey = RootDialog.PropertyBag.GetString("LicenseKey");
            String email = RootDialog.PropertyBag.GetString("EmailAddress");
            String firstName = RootDialog.PropertyBag.GetString("FirstName");
            String lastName = RootDialog.PropertyBag.GetString("LastName");
            // Machine and network details are gathered here, on the background thread, because
            // these lookups may block.
            String ipAddress = NetworkHelpers.GetIPAddress();
            String machineName = System.Environment.MachineName;
            String fingerprint = GlobalVariables.MachineFingerprint;
            String domainName = NetworkHelpers.GetNetworkDomainName();
            String productCode = Branding.GetProductCodeForBrand(Branding.Name);
            int programVersion = GlobalVariables.ProgramVersionValue;           
            // Any exception is kept rather than rethrown, so a failed call ends with
            // mActivationStatus still null for CheckMessage.
            try
            {
                mActivationStatus
                    = EnterLicenseWizardDialog.LicenseController.ServiceClient.ActivateProduct(
                                        licenseKey, productCode, programVersion, fingerprint, machineName,
                                        domainName, email, firstName, lastName, ipAddress);
            }
            catch (Exception exception)
            {
                ExecContext.LastException = exception;
            }
        }///<function>
        #endregion Private Methods
    }
}
