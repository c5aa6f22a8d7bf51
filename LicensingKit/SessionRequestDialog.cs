/*
 * Counts down to a session request on the licensing service, or sends it at once when Request is
 * clicked. A one-second timer starts when the dialog initialises. Each tick updates the status
 * label, and the countdown ends by calling SendSessionRequest. That method stops the timer, which
 * swaps the status panel for the progress panel. It then runs RequestSession on a background
 * worker inside a ThreadProgressDialog and closes with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELTATRO.ActivationCommonKit;
using TELTATRO.AppKit;
using Client.Service.ProductActivation;

namespace TELTATRO.LicensingKit
{
    public partial class SessionRequestDialog
    {
        private delegate void SetString( string text );

        private Timer mTimer;
        /// <summary>
        /// Must be set through ServiceClient before the countdown ends or Request is clicked,
        /// because the worker calls it directly.
        /// </summary>
        private ActivationServiceClient mServiceClient;
        private SessionRequest mSessionRequestResponse;
        /// <summary>
        /// Ticks show 5 down to 0, and the sixth tick, about six seconds after start, sends the
        /// request.
        /// </summary>
        private int mRemainingTime = 5;

        /// <summary>
        /// This and the next four properties are passed, in this order, to RequestSession.
        /// </summary>
        public string LicenseKey { get; set; }

        public string ProductCode { get; set; }

        public int LicenseProductVersion { get; set; }

        public string MachineID { get; set; }

        public string MachineDomain { get; set; }

        public SessionRequest SessionRequestResponse
        {
            get { return mSessionRequestResponse; }
        }

        public ActivationServiceClient ServiceClient
        {
            get { return mServiceClient; }
            set { mServiceClient = value; }
        }

        public SessionRequestDialog()
        {
            InitializeComponent();
            DelayVisibility = false;

            mTimer = new Timer();
            mTimer.Interval = 1000;
            mTimer.Tick += new EventHandler( mTimer_Tick );
        }

        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();

            mCancel.Text = SharedStrings.DialogCancel;
            mRequest.Text = S.Get( 126, "Request" );
            label1.Text = S.Get( 176, "In a few moments your product will attempt to create a session on the server. You may cancel this action which will cause your product to close." );
            label2.Text = S.Get( 23, "Waiting for response from licensing.example..." );
            label3.Text = S.Get( 127, "You may request a session immediately by pressing the 'Request' button." );
            this.Text = S.Get( 128, "Requesting Session" );
        }

        private void SendSessionRequest()
        {
            StopTimer();
            mProgress.Style = ProgressBarStyle.Marquee;

            // The worker writes mSessionRequestResponse from another thread, and the dialog reads
            // it only after Run returns.
            CustomBackgroundWorker worker = new CustomBackgroundWorker( ExecContext );
            worker.DoWork += ( object sender, DoWorkEventArgs e ) =>
            {
                try
                {
                    mSessionRequestResponse = mServiceClient.RequestSession( LicenseKey, ProductCode, LicenseProductVersion, MachineID, MachineDomain );
                }
                catch ( Exception )
                {
                    // Exceptions are reported here rather than rethrown, so the result can still
                    // be OK with SessionRequestResponse unset.
                    UA.Format( S.Get( 129, "Unable to connect to the activation server." ), new object[0] );
                    UA.ReportException();
                }
            };

            using ( ThreadProgressDialog dialog = new ThreadProgressDialog() )
            {
                dialog.BackgroundWorker = worker;
                dialog.InitLocalizedStrings();
                dialog.Text = S.Get( 130, "Requesting Session..." );

                // Any result other than Cancel from the progress dialog becomes OK.
                if ( dialog.Run( this ) == DialogResult.Cancel )
                    DialogResult = DialogResult.Cancel;
                else
                    DialogResult = DialogResult.OK;
            }

            Close();
        }

        private void SetStatusString( string text )
        {
            // Invoke moves a call from another thread onto the UI thread before the label is
            // touched.
            if ( mStatus.InvokeRequired )
            {
                Invoke( new SetString( SetStatusString ), new object[] { text } );
                return;
            }

            mStatus.Text = text;
        }

        private void mTimer_Tick( object sender, EventArgs e )
        {
            SetStatusString( string.Format( S.Get( 131, "Requesting Session in {0} seconds" ), mRemainingTime ) );
            mRemainingTime--;

            if ( mRemainingTime < 0 )
                SendSessionRequest();
        }

        /// <summary>
        /// The Enabled check means a second call does nothing, and the UI is refreshed only on the
        /// first stop.
        /// </summary>
        private void StopTimer()
        {
            if ( mTimer.Enabled )
            {
                mTimer.Enabled = false;
                mTimer.Stop();
                OnUpdateUI( this );
            }
        }

        protected override bool OnControlClicked( Control c )
        {
            if ( c == mRequest )
            {
                SendSessionRequest();
                // Returning true marks the click as handled so the base class does not process it
                // too.
                return true;
            }

            return base.OnControlClicked( c );
        }

        protected override void OnDialogInit( EventArgs e )
        {
            base.OnDialogInit( e );

            SetStatusString( S.Get( 132, "Requesting Session shortly" ) );
            mTimer.Start();
        }

        protected override void OnUpdateUI( Control c )
        {
            base.OnUpdateUI( c );

            // Both panels sit at the same location, so the timer state decides which one shows:
            // the countdown while it runs, the progress bar after it stops.
            mStatusPanel.Visible = mTimer.Enabled;
            mRequest.Visible = mTimer.Enabled;
            mRequestPanel.Visible = !mTimer.Enabled;
        }
    }
}
