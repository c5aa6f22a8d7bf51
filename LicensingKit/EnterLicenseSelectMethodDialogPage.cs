/*
 * Designer half of the activation-method page. It builds the "web" and "phone" radio buttons
 * inside the sync_Method group box and an info label inside a second group box, and it releases
 * the component container on dispose. The control half compares against the Tag strings "web" and
 * "phone", so renaming a Tag breaks its method checks.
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
        //-----------------------------------------------------------
        // Dispose
        //-----------------------------------------------------------
        protected override void Dispose( Boolean disposing )
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // dispose runs.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        //-----------------------------------------------------------
        // InitializeComponent
        //-----------------------------------------------------------
        private void InitializeComponent()
        {
            this.web = new System.Windows.Forms.RadioButton();
            this.phone = new System.Windows.Forms.RadioButton();
            this.sync_Method = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mInfoLabel = new System.Windows.Forms.Label();
            this.sync_Method.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // web
            // 
            this.web.AutoSize = true;
            this.web.Location = new System.Drawing.Point(23, 33);
            this.web.Name = "web";
            this.web.Size = new System.Drawing.Size(145, 17);
            this.web.TabIndex = 22;
            this.web.Tag = "web";
            this.web.Text = "Activate over the Internet";
            // 
            // phone
            // 
            this.phone.AutoSize = true;
            this.phone.Location = new System.Drawing.Point(23, 56);
            this.phone.Name = "phone";
            this.phone.Size = new System.Drawing.Size(139, 17);
            this.phone.TabIndex = 24;
            this.phone.Tag = "phone";
            this.phone.Text = "Activate over the phone";
            // 
            // sync_Method
            // 
            this.sync_Method.Controls.Add(this.web);
            this.sync_Method.Controls.Add(this.phone);
            this.sync_Method.Location = new System.Drawing.Point(23, 25);
            this.sync_Method.Name = "sync_Method";
            this.sync_Method.Size = new System.Drawing.Size(204, 168);
            this.sync_Method.TabIndex = 26;
            this.sync_Method.TabStop = false;
            this.sync_Method.Text = "Action";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mInfoLabel);
            this.groupBox1.Location = new System.Drawing.Point(242, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 168);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Info";
            // 
            // mInfoLabel
            // 
            this.mInfoLabel.Location = new System.Drawing.Point(17, 27);
            this.mInfoLabel.Name = "mInfoLabel";
            this.mInfoLabel.Size = new System.Drawing.Size(309, 119);
            this.mInfoLabel.TabIndex = 0;
            // 
            // EnterLicenseSelectMethodDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(628, 246);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sync_Method);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(625, 256);
            this.Name = "EnterLicenseSelectMethodDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Start";
            this.sync_Method.ResumeLayout(false);
            this.sync_Method.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //-----------------------------------------------------------
        // Class Members
        //-----------------------------------------------------------
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tag "web" selects the Internet path and the Register or UserInfo page.
        /// </summary>
        private System.Windows.Forms.RadioButton web;
        /// <summary>
        /// Tag "phone" selects the Phone page, and it is disabled for trial-extender keys.
        /// </summary>
        private System.Windows.Forms.RadioButton phone;
        private System.Windows.Forms.GroupBox sync_Method;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label mInfoLabel;
    }
}
