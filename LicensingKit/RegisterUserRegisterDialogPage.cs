/*
 * Wizard page that sends the user's registration details to the license controller's service
 * client on a background task, then either moves on or shows an error. When the page is activated,
 * it clears the next page and the finish action, so only CheckMessage can move the wizard forward.
 * The background task gathers the property-bag fields and calls RegisterUser. It stores the
 * boolean result in mRegistrationStatus, which CheckMessage reads from OnBackgroundThreadFinished
 * after the progress bar is reset.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using System.ComponentModel;

namespace TELTATRO.LicensingKit
{
	public class RegisterUserRegisterDialogPage : Dialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar mProgress;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Starts false, is written only by StartRegisterProcess and is read by CheckMessage. It
		/// stays unchanged when RegisterUser throws.
		/// </summary>
		private bool mRegistrationStatus;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.mProgress = new System.Windows.Forms.ProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(600, 58);
			this.label1.TabIndex = 25;
			this.label1.Text = "Attempting to activate your product. Please wait while we contact TorbeTra Software" +
    ".";
			// 
			// mProgress
			// 
			this.mProgress.Location = new System.Drawing.Point(12, 88);
			this.mProgress.Name = "mProgress";
			this.mProgress.Size = new System.Drawing.Size(236, 18);
			this.mProgress.TabIndex = 26;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 13);
			this.label2.TabIndex = 27;
			this.label2.Text = "Waiting for response from madcapsoftware.com...";
			// 
			// RegisterUserRegisterDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(622, 245);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.mProgress);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(630, 279);
			this.Name = "EnterLicenseRegisterDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Start";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public RegisterUserWizardDialog RegisterUserWizardDialog
		{
			get { return (RegisterUserWizardDialog)WizardDialog; }
		}
		/// <summary>
		/// Returns mProgress, which switches between marquee and block style around the background
		/// task.
		/// </summary>
		public override ProgressBar ProgressBar
		{
			get { return mProgress; }
		}
		public RegisterUserRegisterDialogPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
						
			// These enable the background-thread handling whose hooks this page overrides further
			// down.
			this.DelayVisibility = false;

			this.EnableBackgroundThread = true;

			this.EnableWhileBackgroundThreadRunningTimer = true;
		}
		public override void InitLocalizedStrings()
		{
			// The localized text replaces the designer defaults for label2 and the title. label1
			// keeps its designer text.
			base.InitLocalizedStrings();
			
			//Label for registering the user
			this.label2.Text = S.Get(23, "Waiting for response from madcapsoftware.com...");
			
			this.Text = S.Get(15, "Start");

		}
		protected override void OnClosed(EventArgs e)
		{							
			base.OnClosed(e);
		}
		protected override bool OnControlClicked(Control c)
		{
			return base.OnControlClicked(c);
		}
		protected override void OnDialogDeactivated(EventArgs e)
		{	
			base.OnDialogDeactivated(e);
		}
		protected override void OnDialogActivated(EventArgs e)
		{			
			base.OnDialogActivated(e);

			// In preview mode the wizard's navigation state is left untouched.
			if (!PreviewMode)
			{		
				WizardDialog.WizardSubheading = S.Get(114, "Registering Product");

				// With no next page and no finish action, the user cannot leave this page on their
				// own. CheckMessage sets "End" only after a successful registration.
				WizardDialog.SetNextPage(null);

				WizardDialog.FinishAction = null;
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
		}
		protected override void OnValidateInput(CancelEventArgs e)
		{
			if (WizardDialog.IsGoingBack)
			{				
				base.OnValidateInput (e);
				
				return;
			}
		
			base.OnValidateInput (e);
		}	

		protected override void OnStartBackgroundThread(EventArgs e)
		{
            // Marquee style shows activity without a known end point while the request runs.
            mProgress.Style = ProgressBarStyle.Marquee;

			base.OnStartBackgroundThread (e);
		}
		protected override void OnBackgroundThreadFinished(EventArgs e)
		{
			// The bar returns to block style and is zeroed before the outcome is handled.
			mProgress.Style = ProgressBarStyle.Blocks;

			SetProgress(0, 0);

			CheckMessage();
		}

		protected void CheckMessage()
		{			
			// False covers both a server reply of false and an exception caught in
			// StartRegisterProcess.
			if (!mRegistrationStatus)
			{		
				UA.Format(S.Get(169, "There was an error connecting to the registration server.\n\nPlease contact TorbeTra Software for further assistance."));
					
				UA.ReportException();
			}
			else
			{
				// On success, "End" becomes the next page and the controller is marked registered,
				// so the wizard's cancel handler no longer asks for confirmation. The wizard then
				// advances only if its Next button is enabled.
				WizardDialog.SetNextPage("End");
							
				RegisterUserWizardDialog.LicenseController.IsRegistered = true;						

				if (WizardDialog.NextButton.Enabled)
				{
					WizardDialog.GoNext ();
				}
			}			
		}	

		protected override void OnDoBackgroundThreadTask(EventArgs e)
		{			
			StartRegisterProcess();			
		}	

		protected void StartRegisterProcess()
		{			
			// Runs on the background task. It reads the license key from the controller's data
			// file and the user fields from the root dialog's property bag, using the same keys
			// the wizard seeds in its OnDialogInit.
			string licenseKey = RegisterUserWizardDialog.LicenseController.DataFile.LicenseKey;

			string emailAddress = RootDialog.PropertyBag.GetString("EmailAddress");						
			string firstName = RootDialog.PropertyBag.GetString("FirstName");
			string lastName = RootDialog.PropertyBag.GetString("LastName");
            string middleInitial = RootDialog.PropertyBag.GetString("MiddleInitial");
			
			string address1 = RootDialog.PropertyBag.GetString("Address1");
			string address2 = RootDialog.PropertyBag.GetString("Address2");
			string city = RootDialog.PropertyBag.GetString("City");
			string state = RootDialog.PropertyBag.GetString("State");
			string zipCode = RootDialog.PropertyBag.GetString("ZipCode");
			string country = RootDialog.PropertyBag.GetString("Country");
			string company = RootDialog.PropertyBag.GetString("Company");
			string phone = RootDialog.PropertyBag.GetString("Phone");

			string ipAddress = NetworkHelpers.GetIPAddress();
			string machineName = Environment.MachineName;
			string machineFingerprint = GlobalVariables.MachineFingerprint;
			string networkDomainName = NetworkHelpers.GetNetworkDomainName();						
            // The product code for the current brand and the numeric program version are passed
            // along with the key.
            string productCode = Branding.GetProductCodeForBrand(Branding.Name);
            int versionNumber = GlobalVariables.ProgramVersionValue;

			// The call's boolean result becomes mRegistrationStatus. An exception is kept in
			// ExecContext.LastException instead, so CheckMessage takes the error path.
			try
			{	
					mRegistrationStatus = RegisterUserWizardDialog.LicenseController.ServiceClient.RegisterUser(licenseKey, productCode, versionNumber, string.Empty, firstName, lastName, middleInitial, emailAddress, address1, address2, city, state, zipCode, country, company, phone);			
			}
			catch (Exception error)
			{
				ExecContext.LastException = error;
			}
		}

	}
}
