/*
 * Collects a user's first name, last name and e-mail address as a step of an activation wizard. On
 * activation it fills the fields from the root dialog's accept property bag, sets the wizard's
 * subheading, next page and cancel button outside preview mode, and focuses the first-name box.
 * When moving forward, OnValidateInput checks the three fields and the e-mail format, then opens a
 * connection to the activation service's check address. A failed connection reports an error and
 * cancels the step, and going back skips these checks.
 */
using System;
using System.Net;

using System.Windows.Forms;
using System.ComponentModel;

using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.LicensingKit
{
	/// <summary>
	/// Details page: needs first name, last name and a valid e-mail address, and checks that the
	/// activation service can be reached before moving on to the "Register" page.
	/// </summary>
	public class EnterLicenseActivationUserInfoDialogPage : Dialog
	{
		public EnterLicenseActivationUserInfoDialogPage()
		{
			InitializeComponent();
		}

		#region Localization

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();

			label1.Text				= S.Get(42, "First Name:");
			label7.Text				= S.Get(32, "Email:");
			label10.Text			= S.Get(51, "Last Name:");

			this.Text				= S.Get(15, "Start");
		}

		#endregion


		#region Event Handling

		protected override bool OnControlClicked(Control c)
		{
			return base.OnControlClicked (c);
		}

		protected override void OnDialogActivated(EventArgs e)
		{
			// Loaded before the base activation runs, so the fields already hold the stored values
			// when the base class handles them.
			LoadFromPropertyBag (RootDialog.AcceptPropertyBag);

			base.OnDialogActivated(e);

			// In preview mode the wizard's subheading, next page and buttons are left untouched,
			// but the first-name box still gets the focus.
			if (!PreviewMode)
			{
				WizardDialog.WizardSubheading		= S.Get(37, "Enter your information. (Items in bold are required)");
				WizardDialog.SetNextPage("Register");
				WizardDialog.MakeCancelButtonCancelButton();
			}

			sync_FirstName.Select();
		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit (e);
		}

		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible (e);
		}

		protected override void OnTextEditingEnded(Control c)
		{
			base.OnTextEditingEnded (c);
		}

		protected override void OnSelectedIndexChanged(Control c)
		{
			// A selection change is handled like the end of a text edit, so both kinds of change
			// take the same path.
			OnTextEditingEnded (c);
			base.OnSelectedIndexChanged (c);
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI (c);
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			// Checks run in this order and stop at the first failure: e-mail, first name and last
			// name must not be empty, then the e-mail format is checked, and only then is the
			// network used.
			if (this.WizardDialog.IsGoingBack)
				base.OnValidateInput (e);
			else if (!ValidateNonEmpty(sync_EmailAddress, S.Get(38, "Email Address"))) 
				e.Cancel = true;
			else if (!ValidateNonEmpty(sync_FirstName, S.Get(39, "First Name"))) 
				e.Cancel = true;
			else if (!ValidateNonEmpty(sync_LastName, S.Get(40, "Last Name"))) 
				e.Cancel = true;
			else if (!ValidateEmailAddress(sync_EmailAddress, false, S.Get(38, "Email Address"))) 
				e.Cancel = true;
			else
			{
				// The client is disposed at the end of this block, whether the check succeeds or
				// throws.
				using (WebClient httpReader = new WebClient())
				{
					// Any exception from reading the setting, building the Uri or opening the
					// stream lands in the catch. That cancels the step and returns before base
					// validation runs.
					try
					{
						// The configured address is used when present, and only a missing setting
						// (null) falls back to the built-in address.
						string url = System.Configuration.ConfigurationManager.AppSettings["ActivationConnectionCheckAddress"] ?? "http://www.activation-service.example/index.asp";
						// Opening the stream and closing it at once only proves the service
						// answers; the reply itself is never read.
						using (httpReader.OpenRead(new Uri(url)))
						{
						}
					}
					catch (Exception)
					{
						UA.Format(S.Get(162,"Failed to contact the activation service at activation-service.example.\n\nYour firewall might be blocking {0} from accessing the Internet\nor you might not have an Internet connection."), GlobalVariables.ProgramTitle);
						UA.ReportException();
						e.Cancel = true;
						return;
					}
				}
				// Base validation runs only once every field check and the service check have
				// passed.
				base.OnValidateInput (e);
			}
		}

		#endregion


		#region Windows Forms Designer generated code

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The tab order runs first name (0), last name (2), then e-mail (3), while validation
		/// checks the e-mail first.
		/// </summary>
		private System.Windows.Forms.TextBox sync_FirstName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox sync_EmailAddress;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox sync_LastName;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor
		/// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.sync_FirstName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.sync_EmailAddress = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.sync_LastName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(21, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "First Name:";
            // 
            // sync_FirstName
            // 
            this.sync_FirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sync_FirstName.Location = new System.Drawing.Point(117, 67);
            this.sync_FirstName.Name = "sync_FirstName";
            this.sync_FirstName.Size = new System.Drawing.Size(329, 20);
            this.sync_FirstName.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(21, 122);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Email:";
            // 
            // sync_EmailAddress
            // 
            this.sync_EmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sync_EmailAddress.Location = new System.Drawing.Point(117, 119);
            this.sync_EmailAddress.Name = "sync_EmailAddress";
            this.sync_EmailAddress.Size = new System.Drawing.Size(329, 20);
            this.sync_EmailAddress.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(21, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 44;
            this.label10.Text = "Last Name:";
            // 
            // sync_LastName
            // 
            this.sync_LastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sync_LastName.Location = new System.Drawing.Point(117, 93);
            this.sync_LastName.Name = "sync_LastName";
            this.sync_LastName.Size = new System.Drawing.Size(329, 20);
            this.sync_LastName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(21, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(425, 40);
            this.label2.TabIndex = 45;
            this.label2.Text = "The following information is required in order to complete your product activatio" +
                "n. ";
            // 
            // EnterLicenseActivationUserInfoDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(468, 216);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.sync_LastName);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.sync_EmailAddress);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.sync_FirstName);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(476, 254);
            this.Name = "EnterLicenseActivationUserInfoDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Start";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
