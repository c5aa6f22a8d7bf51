/*
 * Shows the page for activating the product later. Each time it becomes active outside preview
 * mode, it sets the wizard subheading, passes null to SetNextPage instead of a page name, and
 * turns the cancel button into a close button. It then fills its single label with the license
 * controller's RegisterBenefits text, which replaces the text set in InitializeComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TELTATRO.LicensingKit
{
	public class EnterLicenseSkipDialogPage : TELTATRO.AppKit.Dialog
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label mLabel;

        /// <summary>
        /// Casts the base WizardDialog, so this page must be hosted by an EnterLicenseWizardDialog;
        /// any other host type makes the cast throw InvalidCastException.
        /// </summary>
        public EnterLicenseWizardDialog EnterLicenseWizardDialog
        {
            get { return (EnterLicenseWizardDialog)base.WizardDialog; }
        }

		public EnterLicenseSkipDialogPage()
		{
            InitializeComponent();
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
            this.mLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mLabel
            // 
            this.mLabel.Location = new System.Drawing.Point(21, 20);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(618, 143);
            this.mLabel.TabIndex = 24;
            this.mLabel.Text = "xxxx";
            // 
            // EnterLicenseSkipDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(653, 215);
            this.Controls.Add(this.mLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(661, 249);
            this.Name = "EnterLicenseSkipDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Start";
            this.ResumeLayout(false);
        }

        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();

            Text = S.Get(15, "Start");
        }

        protected override bool OnControlClicked(System.Windows.Forms.Control c)
        {
            return base.OnControlClicked(c);
        }

        protected override void OnDialogActivated(EventArgs e)
        {
            base.OnDialogActivated(e);

            // In preview mode the wizard and controller are left untouched, so the label keeps its
            // designer text.
            if (!PreviewMode)
            {
                WizardDialog.WizardSubheading = S.Get(168, "Activate product later");

                // Setup what happens if "Next" is clicked
                WizardDialog.SetNextPage(null);

                WizardDialog.MakeCancelButtonCloseButton();
                // This runs on every activation, so the label always shows the controller's
                // current RegisterBenefits text.
                mLabel.Text = EnterLicenseWizardDialog.LicenseController.RegisterBenefits;
            }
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
            base.OnValidateInput(e);
        }

	}
}
