/*
 * Collects a license code, either typed in or returned by a purchase dialog, before the wizard
 * moves on. Activation sets the subheading, routes Next to the page named "SelectMethod" and
 * focuses the key box. When the user moves forward, OnValidateInput checks the key with the
 * wizard's LicenseController. A rejected key shows an error and cancels the move; an accepted key
 * is saved to the root dialog's accept property bag and sets the wizard's LicenseOK. Moving back
 * skips the check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TELTATRO.LicensingKit
{
	public class EnterLicenseStartDialogPage : TELTATRO.AppKit.Dialog
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox sync_LicenseKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button mPurchase;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Casts the base WizardDialog, so this page must be hosted by an EnterLicenseWizardDialog
        /// to reach its LicenseController and LicenseOK.
        /// </summary>
        public EnterLicenseWizardDialog EnterLicenseWizardDialog
        {
            get { return (EnterLicenseWizardDialog)base.WizardDialog; }
        }

		public EnterLicenseStartDialogPage()
		{
            InitializeComponent();
        }

        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();
            
            label4.Text = S.Get(30, "License Code:");
            mPurchase.Text = S.Get(73, "Purchase License...");
            Text = S.Get(15, "Start");
        }

        protected override bool OnControlClicked(System.Windows.Forms.Control c)
        {
            // Only the purchase button is handled here; every other control falls through to the
            // base handler.
            if (c == mPurchase)
            {
                // Returns true so the click counts as handled without opening the purchase dialog
                // in preview mode.
                if (RootDialog.PreviewMode)
                    return true;

                // The using block disposes the purchase dialog after Run returns, whatever its
                // result.
                using (PurchaseLicenseDialog dlg = new PurchaseLicenseDialog())
                {
                    dlg.LicenseController = EnterLicenseWizardDialog.LicenseController;
                    dlg.PropertyBag = RootDialog.PropertyBag;
                    // Only an OK result copies the purchased license into the key box, and
                    // OnUpdateUI is then run for that box as if it had been edited.
                    if (DialogResult.OK == dlg.Run(this))
                    {
                        sync_LicenseKey.Text = dlg.License;
                        OnUpdateUI(sync_LicenseKey);
                    }
                }

                return true;
            }

            return base.OnControlClicked(c);
        }

        protected override void OnDialogActivated(EventArgs e)
        {
            base.OnDialogActivated(e);

            if (!PreviewMode)
            {
                WizardDialog.WizardSubheading = S.Get(68, "Enter license code");

                // Setup what happens if "Next" is clicked
                WizardDialog.SetNextPage("SelectMethod");

                WizardDialog.MakeCancelButtonCancelButton();
            }
            // Focus is set even in preview mode, because this call sits outside the check above.
            sync_LicenseKey.Select();
        }

        protected override void OnDialogInit(EventArgs e)
        {
            base.OnDialogInit(e);
        }

        protected override void OnDialogVisible(EventArgs e)
        {
            base.OnDialogVisible(e);
        }

        protected override void OnSelectedIndexChanged(System.Windows.Forms.Control c)
        {
            base.OnSelectedIndexChanged(c);
        }

        protected override void OnUpdateUI(System.Windows.Forms.Control c)
        {
            base.OnUpdateUI(c);
        }

        protected override void OnValidateInput(System.ComponentModel.CancelEventArgs e)
        {
            // Don't error check on back
            if (WizardDialog.IsGoingBack)
            {
                // Going back calls the base and returns early, so the key is not verified or saved
                // and LicenseOK stays unchanged.
                base.OnValidateInput(e);
                return;
            }

            // Verify license key
            string key = GetControlString(sync_LicenseKey);
            // Whatever text VerifyUserKey rejects, including anything the user typed or pasted,
            // takes the error path.
            if (!EnterLicenseWizardDialog.LicenseController.VerifyUserKey(key))
            {
                UA.Format(S.Get(69, "Please enter a valid license key"));
                UA.ReportException();
                ShowValidationError(sync_LicenseKey);

                // Setting Cancel keeps the wizard on this page, and base.OnValidateInput is not
                // called on this path.
                e.Cancel = true;
                return;
            }
            else
            {
                // This page saves to the accept bag only after the key passes verification.
                SaveToPropertyBag(RootDialog.AcceptPropertyBag);

                // set dialog result to show that license was entered
                EnterLicenseWizardDialog.LicenseOK = true;
            }

            base.OnValidateInput(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.sync_LicenseKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mPurchase = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "License Code:";
            // 
            // sync_LicenseKey
            // 
            this.sync_LicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sync_LicenseKey.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sync_LicenseKey.Location = new System.Drawing.Point(13, 71);
            this.sync_LicenseKey.Name = "sync_LicenseKey";
            this.sync_LicenseKey.Size = new System.Drawing.Size(623, 20);
            this.sync_LicenseKey.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(383, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Enter the license code or copy and paste it from the download notification email:";
            // 
            // mPurchase
            // 
            this.mPurchase.Location = new System.Drawing.Point(13, 150);
            this.mPurchase.Name = "mPurchase";
            this.mPurchase.Size = new System.Drawing.Size(168, 23);
            this.mPurchase.TabIndex = 24;
            this.mPurchase.Text = "Purchase License...";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(530, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "If you do not have a license code, click the button below and purchase one directly from vendor.example.";
            // 
            // EnterLicenseStartDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(663, 216);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mPurchase);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sync_LicenseKey);
            this.Controls.Add(this.label4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(579, 230);
            this.Name = "EnterLicenseStartDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Start";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
