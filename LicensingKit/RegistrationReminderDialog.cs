/*
 * Designer half of the reminder dialog: a message label above three buttons. Register returns OK
 * and is the accept button, while Remind Me Later and Don't Ask Again both return Cancel. The
 * control half tells the two Cancel buttons apart.
 */
namespace TELTATRO.LicensingKit
{
    using System.Windows.Forms;
    using TELTATRO.AppKit;
    using TELTATRO.CoreKit;
    using System.Drawing;
    
    //-----------------------------------------------------------
    // RegistrationReminderDialog class
    //-----------------------------------------------------------
    public partial class RegistrationReminderDialog : Dialog
    {
        //-----------------------------------------------------------
        // Dispose
        //-----------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base dispose does any
            // work.
            if( disposing && components != null)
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
            this.mRegister = new System.Windows.Forms.Button();
            this.mRemind = new System.Windows.Forms.Button();
            this.mRegistrationText = new System.Windows.Forms.Label();
            this.mDontRemind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mRegister
            // 
            this.mRegister.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mRegister.Location = new System.Drawing.Point(15, 128);
            this.mRegister.Name = "mRegister";
            this.mRegister.Size = new System.Drawing.Size(136, 28);
            this.mRegister.TabIndex = 1;
            this.mRegister.Text = "Register";
            this.mRegister.UseVisualStyleBackColor = true;
            // 
            // mRemind
            // 
            this.mRemind.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mRemind.Location = new System.Drawing.Point(157, 128);
            this.mRemind.Name = "mRemind";
            this.mRemind.Size = new System.Drawing.Size(136, 28);
            this.mRemind.TabIndex = 2;
            this.mRemind.Text = "Remind Me Later";
            this.mRemind.UseVisualStyleBackColor = true;
            // 
            // mRegistrationText
            // 
            this.mRegistrationText.Location = new System.Drawing.Point(12, 9);
            this.mRegistrationText.Name = "mRegistrationText";
            this.mRegistrationText.Size = new System.Drawing.Size(423, 101);
            this.mRegistrationText.TabIndex = 0;
            // 
            // mDontRemind
            // 
            this.mDontRemind.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mDontRemind.Location = new System.Drawing.Point(299, 128);
            this.mDontRemind.Name = "mDontRemind";
            this.mDontRemind.Size = new System.Drawing.Size(136, 28);
            this.mDontRemind.TabIndex = 3;
            this.mDontRemind.Text = "Don\'t Ask Again";
            this.mDontRemind.UseVisualStyleBackColor = true;
            // 
            // RegistrationReminderDialog
            // 
            this.AcceptButton = this.mRegister;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.mRemind;
            this.ClientSize = new System.Drawing.Size(446, 175);
            this.Controls.Add(this.mDontRemind);
            this.Controls.Add(this.mRegistrationText);
            this.Controls.Add(this.mRemind);
            this.Controls.Add(this.mRegister);
            this.MinimumSize = new System.Drawing.Size(462, 213);
            this.Name = "RegistrationReminderDialog";
            this.Text = "Registration Reminder";
            this.ResumeLayout(false);

        }
        
        //-----------------------------------------------------------
        // Class Members
        //-----------------------------------------------------------
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// DialogResult OK, and it is also the AcceptButton, so Enter means register.
        /// </summary>
        private System.Windows.Forms.Button mRegister;
        /// <summary>
        /// It is the CancelButton, so Escape gives the same Cancel result as this button.
        /// </summary>
        private System.Windows.Forms.Button mRemind;
        private System.Windows.Forms.Label mRegistrationText;
        /// <summary>
        /// It returns Cancel like mRemind, and the DontRemind flag tells the two apart.
        /// </summary>
        private System.Windows.Forms.Button mDontRemind;
    }
}
