/*
 * Shows the first page of the license wizard, where the user picks one of three radio buttons:
 * they have a license key, they want to buy one, or they want to try the software. On activation
 * it sets the wizard's subheading and cancel button and fills the limitations text from the
 * wizard's LicenseController. OnUpdateUI then enables the choices, routes the wizard's next page
 * and finish action, and shows or hides the trial labels for the current choice. When moving
 * forward with the purchase choice, OnValidateInput runs a purchase dialog and puts the resulting
 * key into the root dialog's property bag.
 */
using System;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using System.Windows.Forms;
using System.ComponentModel;
using TELTATRO.XmlKit;


namespace TELTATRO.LicensingKit
{
	public class EnterLicenseFrontPageDialogPage : Dialog
	{

		#region Members

		/// <summary>
		/// Casts the host WizardDialog to EnterLicenseWizardDialog, so this page only works inside
		/// that wizard; LicenseController and LicenseOK are read through it.
		/// </summary>
		public EnterLicenseWizardDialog EnterLicenseWizardDialog
		{
			get { return (EnterLicenseWizardDialog)this.WizardDialog; }
		}

		#endregion


		#region Default

		public EnterLicenseFrontPageDialogPage()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion


		#region Localization

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			mLicense.Text		= S.Get(11, "I have a license key");
			mPurchase.Text		= S.Get(12, "I want to purchase a license key");
			mTry.Text			= S.Get(13, "I want to try out the software");
			Text				= S.Get(15, "Start");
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
				WizardDialog.WizardSubheading = S.Get(7, "Welcome");
				WizardDialog.MakeCancelButtonCancelButton();
			}
			
			(mLicense).Select();

			// Clears any count left from an earlier visit; OnUpdateUI writes it again only when
			// the try choice is checked.
			mRemainingDays.Text = "";

			if (!PreviewMode && EnterLicenseWizardDialog.LicenseController != null)
			{
				// Treats zero or negative days as expired and shows the fixed message in place of
				// the controller's TrialLimitations text.
				if (EnterLicenseWizardDialog.LicenseController.TrialDaysLeft < 1)
				{
					string text = string.Format(S.Get(8, "Your trial period has ended."));
					mLimitations.Text = text;
				}
				else
					mLimitations.Text = EnterLicenseWizardDialog.LicenseController.TrialLimitations;
			}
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

			if (PreviewMode)
				return;

			EnterLicenseWizardDialog subDialog = EnterLicenseWizardDialog;

			if (subDialog.PreviewMode)
				return;

			// With TrialDaysLeft 0, or with LicenseOK true, both try and purchase are disabled and
			// only the license-key choice stays usable; with 5 days and no license, both stay
			// enabled.
			bool trialExpired = subDialog.LicenseController.TrialDaysLeft < 1;
			mTry.Enabled = !trialExpired && (!subDialog.LicenseOK);
			mPurchase.Enabled = !trialExpired && (!subDialog.LicenseOK);

			// The license-key and purchase choices both continue to the "Start" page with no
			// finish action, and they show the trial labels only once the trial has ended.
			if (mLicense.Checked)
			{
				WizardDialog.SetNextPage("Start");
				WizardDialog.FinishAction = null;

				mLimitations.Visible = trialExpired;
				mRemainingDays.Visible = trialExpired;
			}
			else if (mPurchase.Checked)
			{
				WizardDialog.SetNextPage("Start");
				WizardDialog.FinishAction = null;

				mLimitations.Visible = trialExpired;
				mRemainingDays.Visible = trialExpired;
			}
			else if (mTry.Checked)
			{
				// Trying ends the wizard here: there is no next page, and "try" is passed as the
				// finish action.
				WizardDialog.SetNextPage(null);
				WizardDialog.FinishAction = "try";

				mLimitations.Visible = true;
				mRemainingDays.Visible = true;
				// With 5 days left this reads "5 days left".
				mRemainingDays.Text = string.Format(S.Get(9, "{0} days left"), subDialog.LicenseController.TrialDaysLeft);
			}
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			if (this.WizardDialog.IsGoingBack)
				base.OnValidateInput (e);
			else if (mPurchase.Checked)
			{
				// The purchase dialog shares this wizard's LicenseController and the root property
				// bag.
				using (PurchaseLicenseDialog dialog = new PurchaseLicenseDialog())
				{
					dialog.LicenseController = EnterLicenseWizardDialog.LicenseController;
					dialog.PropertyBag = this.RootDialog.PropertyBag;
					DialogResult dr = dialog.Run(this);
					if (dr == DialogResult.OK)
					{
						// Stores the purchased key under "LicenseKey" in the root dialog's
						// property bag, where the rest of the wizard can read it.
						RootDialog.PropertyBag["LicenseKey"] = dialog.License;
						// continue
					}
					else
					{
						// Cancelling the purchase cancels validation, so the wizard stays on this
						// page.
						e.Cancel = true;
						return;
					}
				}
			}
			
			base.OnValidateInput (e);
		}

		#endregion


		#region Windows Forms Designer generated code

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label mRemainingDays;
		private System.Windows.Forms.RadioButton mLicense;
		private System.Windows.Forms.RadioButton mPurchase;
		private System.Windows.Forms.RadioButton mTry;
		private System.Windows.Forms.Label mLimitations;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.mRemainingDays = new System.Windows.Forms.Label();
			this.mLicense = new System.Windows.Forms.RadioButton();
			this.mPurchase = new System.Windows.Forms.RadioButton();
			this.mTry = new System.Windows.Forms.RadioButton();
			this.mLimitations = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 13);
			this.label1.TabIndex = 23;
			// 
			// mRemainingDays
			// 
			this.mRemainingDays.AutoSize = true;
			this.mRemainingDays.Location = new System.Drawing.Point(36, 85);
			this.mRemainingDays.Name = "mRemainingDays";
			this.mRemainingDays.Size = new System.Drawing.Size(22, 13);
			this.mRemainingDays.TabIndex = 25;
			this.mRemainingDays.Text = "xxx";
			// 
			// mLicense
			// 
			this.mLicense.AutoSize = true;
			this.mLicense.Checked = true;
			this.mLicense.Location = new System.Drawing.Point(19, 19);
			this.mLicense.Name = "mLicense";
			this.mLicense.Size = new System.Drawing.Size(120, 17);
			this.mLicense.TabIndex = 26;
			this.mLicense.TabStop = true;
			this.mLicense.Text = "I have a license key";
			this.mLicense.UseVisualStyleBackColor = true;
			// 
			// mPurchase
			// 
			this.mPurchase.AutoSize = true;
			this.mPurchase.Location = new System.Drawing.Point(19, 42);
			this.mPurchase.Name = "mPurchase";
			this.mPurchase.Size = new System.Drawing.Size(178, 17);
			this.mPurchase.TabIndex = 27;
			this.mPurchase.Text = "I want to purchase a license key";
			this.mPurchase.UseVisualStyleBackColor = true;
			// 
			// mTry
			// 
			this.mTry.AutoSize = true;
			this.mTry.Location = new System.Drawing.Point(19, 65);
			this.mTry.Name = "mTry";
			this.mTry.Size = new System.Drawing.Size(159, 17);
			this.mTry.TabIndex = 28;
			this.mTry.Text = "I want to try out the software";
			this.mTry.UseVisualStyleBackColor = true;
			// 
			// mLimitations
			// 
			this.mLimitations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mLimitations.Location = new System.Drawing.Point(39, 114);
			this.mLimitations.Name = "mLimitations";
			this.mLimitations.Size = new System.Drawing.Size(612, 84);
			this.mLimitations.TabIndex = 29;
			this.mLimitations.Text = "label2";
			// 
			// EnterLicenseFrontPageDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(663, 216);
			this.Controls.Add(this.mLimitations);
			this.Controls.Add(this.mTry);
			this.Controls.Add(this.mPurchase);
			this.Controls.Add(this.mLicense);
			this.Controls.Add(this.mRemainingDays);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(671, 250);
			this.Name = "EnterLicenseFrontPageDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Start";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
