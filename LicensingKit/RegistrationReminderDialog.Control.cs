/*
 * Reminder dialog asking the user to register, with the choices Register, Remind Me Later and
 * Don't Ask Again. Before it is shown, the caller may set Controller, whose RegisterBenefits text
 * fills the message label during OnDialogInit. Clicking Don't Ask Again sets DontRemind, which the
 * caller can read after the dialog closes.
 */
namespace TELTATRO.LicensingKit
{
    using System;
    using System.Windows.Forms;
    using TELTATRO.AppKit;
    using TELTATRO.CoreKit;

    //-----------------------------------------------------------
    // RegistrationReminderDialog class
    //-----------------------------------------------------------
    public partial class RegistrationReminderDialog : Dialog
    {
        /// <summary>
        /// Optional: when it is null, the message label keeps its empty designer text.
        /// </summary>
        public LicenseController        Controller   { get; set; }
        /// <summary>
        /// Only DontAskAgain sets this, and nothing in the dialog resets it to false.
        /// </summary>
        public bool                     DontRemind   { get; set; }


        //-----------------------------------------------------------
        // ctor
        //-----------------------------------------------------------
        public RegistrationReminderDialog()
        {
            this.InitializeComponent();
        }

        
        //-----------------------------------------------------------
        // InitLocalizedStrings
        //-----------------------------------------------------------
        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();
            
            mRegister.Text      = S.Get(122, "Register");
            mRemind.Text        = S.Get(123, "Remind Me Later");
            mDontRemind.Text    = S.Get(124, "Don't Ask Again");
            
            this.Text           = S.Get(125, "Registration Reminder");
        }
        

        //-----------------------------------------------------------
        // DontAskAgain
        //-----------------------------------------------------------
        private void DontAskAgain()
        {
            this.DontRemind = true;
        }

        
        //-----------------------------------------------------------
        // OnControlClicked
        //-----------------------------------------------------------
        protected override bool OnControlClicked( Control c )
        {
            // mDontRemind has DialogResult Cancel, the same as mRemind. That makes DontRemind the
            // only value that tells the two buttons apart once the dialog has closed.
            if (c == mDontRemind)
            {
                this.DontAskAgain();
                return true;
            }
            return base.OnControlClicked( c );
        }


        //-----------------------------------------------------------
        // OnDialogInit
        //-----------------------------------------------------------
        protected override void OnDialogInit( EventArgs e )
        {
            base.OnDialogInit( e );
            // The benefits text is read once, at initialization, so a Controller assigned after
            // that has no effect on the label.
            if (this.Controller != null)
            {
                mRegistrationText.Text = this.Controller.RegisterBenefits;
            }
        }


        //-----------------------------------------------------------
        // OnAcceptInput
        //-----------------------------------------------------------
        protected override void OnAcceptInput( EventArgs e )
        {
            base.OnAcceptInput( e );
        }
    }
}
