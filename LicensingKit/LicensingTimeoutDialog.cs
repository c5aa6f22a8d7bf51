/*
 * Prompts the user after a floating license session times out. New Session asks the Controller for
 * a fresh session and closes the dialog with OK on success or Cancel on failure. Quit closes with
 * Cancel through the designer's DialogResult and CancelButton settings.
 */
using System.Windows.Forms;

using TELTATRO.AppKit;

namespace TELTATRO.LicensingKit
{
    public partial class LicensingTimeoutDialog : Dialog
    {
        /// <summary>
        /// Must be assigned before New Session is clicked, since RequestSession calls it directly.
        /// </summary>
        public LicenseController Controller { get; set; }

        public LicensingTimeoutDialog()
        {
            InitializeComponent();
            label1.Text = S.Get(177,
                "Your connection to the Vendorix Labs servers has been inactive for some time. " +
                "This has caused your floating license session to timeout. You must have an active internet connection " +
                "in order to use your floating license. \n\nYou may request a new session or quit the program.");
        }

        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();
            mRequestSession.Text = S.Get(119, "New Session");
            mCancel.Text         = S.Get(120, "Quit");
            this.Text            = S.Get(121, "Session Timeout");
        }

        private void RequestSession()
        {
            if (Controller.RequestSession(true))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();

        }

        /// <summary>
        /// Only mRequestSession is handled here; Quit and all other controls go to the base
        /// handler.
        /// </summary>
        protected override bool OnControlClicked(Control c)
        {
            if (c == mRequestSession)
            {
                RequestSession();
                return true;
            }
            return base.OnControlClicked(c);
        }
    }
}
