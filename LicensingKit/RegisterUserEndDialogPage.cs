/*
 * Shows the last page of the user registration wizard, which only reports success. When the page
 * is activated outside preview mode, it sets the "Registration complete" heading and clears the
 * subheading. It then ends navigation by setting no next page, disabling the back button and
 * turning cancel into a close button. The label always gets a congratulations message with the
 * program title. The other event overrides only call the base class.
 */
using System;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using System.Windows.Forms;
using System.ComponentModel;


namespace TELTATRO.LicensingKit
{
	public class RegisterUserEndDialogPage : Dialog
	{

		#region Members

		/// <summary>
		/// Casts the host WizardDialog to RegisterUserWizardDialog, so the page expects to run
		/// inside that wizard.
		/// </summary>
		protected RegisterUserWizardDialog RegisterUserWizardDialog
		{
			get { return (RegisterUserWizardDialog)this.WizardDialog; }
		}

		#endregion


		#region Default

		public RegisterUserEndDialogPage()
		{
			InitializeComponent();
		}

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

		#endregion


		#region Localization

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			Text			= S.Get(15, "Start");
		}

		#endregion


		#region Event Handling

		protected override bool OnControlClicked(Control c)
		{
			return base.OnControlClicked (c);
		}

		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated(e);

			if (!PreviewMode)
			{
				WizardDialog.WizardHeading	= S.Get(65, "Registration complete");
				WizardDialog.WizardSubheading = "";
                // With no next page and back disabled, close is the only way to leave the wizard
                // once registration is done.
                WizardDialog.SetNextPage(null);
                WizardDialog.BackButton.Enabled = false;
				WizardDialog.MakeCancelButtonCloseButton();
			}

            // This is set outside the PreviewMode check, so a previewed page shows the same
            // message with the program title filled in.
            mLabel.Text = String.Format(S.Get(86, "Congratulations! You have successfully registered {0}"), GlobalVariables.ProgramTitle);

		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit (e);
		}

		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible (e);
		}

		protected override void OnSelectedIndexChanged(Control c)
		{
			base.OnSelectedIndexChanged (c);
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI (c);
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			base.OnValidateInput (e);
		}

		#endregion


		#region Windows Forms Designer generated code

		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label mLabel;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor
		/// </summary>
        private void InitializeComponent()
        {
            this.mLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mLabel
            // 
            this.mLabel.AutoSize = true;
            this.mLabel.Location = new System.Drawing.Point(24, 25);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(28, 13);
            this.mLabel.TabIndex = 24;
            this.mLabel.Text = "xxxxx";
            // 
            // RegisterUserEndDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(485, 172);
            this.Controls.Add(this.mLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(434, 176);
            this.Name = "EnterLicenseEndDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Start";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
