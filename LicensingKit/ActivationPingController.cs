/*
 * Keeps a licence session alive by pinging the activation service on a System.Threading.Timer.
 * Start creates the timer, and Shutdown or Dispose removes it. Each Ping runs on a timer thread,
 * counts consecutive failures under a lock on this instance, and stops the timer when the limit is
 * reached. SessionTimedOut is raised on that timer thread, so handlers that touch controls must
 * marshal to the UI thread themselves.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Client.Service.ProductActivation;
using TELTATRO.ActivationCommonKit;
using TELTATRO.CoreKit;

namespace TELTATRO.LicensingKit
{
	/// <summary>
	/// Keeps a floating-licence session alive: pings the activation service every ping rate and raises
	/// SessionTimedOut once when the given number of pings in a row have failed.
	/// </summary>
	public class ActivationPingController : IDisposable
	{
		#region Local Data
		private int mPingRate;
		private int mPingTimeouts;
		private string mLicenseKey;
		private int mProductVersion;
		private int mSessionID;
		private string mUrlSource;
		private int mFailedPings = 0;
		/// <summary>
		/// Guarded by lock (this); null means stopped, and Ping checks it to drop results that
		/// arrive after Shutdown.
		/// </summary>
		private System.Threading.Timer mTimer = null;
		private Control mOwner = null;
		#endregion

		#region Events
		public event EventHandler SessionTimedOut;
		#endregion

		#region Constructors
		public ActivationPingController(int pingRate, int pingTimeouts, string licenseKey, int productVersion, int sessionID, string urlSource)
		{
			// Zero or negative arguments fall back to the SessionRequest defaults.
			mPingRate = pingRate > 0 ? pingRate : SessionRequest.smDefaultPingRate;
			mPingTimeouts = pingTimeouts > 0 ? pingTimeouts : SessionRequest.smDefaultTimeouts;
			mLicenseKey = licenseKey;
			mProductVersion = productVersion;
			mSessionID = sessionID;
			mUrlSource = urlSource;
		}
		#endregion

		#region Properties
		public int SessionID
		{
			get { return mSessionID; }
		}
		#endregion

		#region Public Functions
		public void Start(Control owner)
		{
			mOwner = owner;
			mFailedPings = 0;
			// A second Start while running keeps the existing timer but still resets the failure
			// count.
			lock (this)
			{
				if (mTimer == null)
					mTimer = new System.Threading.Timer(Ping, null, mPingRate, mPingRate);
			}
		}

		public void Shutdown()
		{
			lock (this)
			{
				if (mTimer != null)
					mTimer.Dispose();
				mTimer = null;
			}
		}

		public void Dispose()
		{
			Shutdown();
		}
		#endregion

		#region Helper Functions
		private void Ping(object state)
		{
			bool alive = false;
			try
			{
				using (ActivationServiceClient client = new ActivationServiceClient(mUrlSource))
				{
					alive = client.SessionPing(mLicenseKey, Branding.GetProductCodeForBrand(Branding.Name), mProductVersion,
						GlobalVariables.MachineFingerprint, NetworkHelpers.GetNetworkDomainName(), mSessionID);
				}
			}
			catch (Exception)
			{
				alive = false;
			}

			lock (this)
			{
				// The ping can finish after Shutdown; its result is then discarded.
				if (mTimer == null)
					return;
				// Only consecutive failures count; with a limit of 3, the sequence fail, fail,
				// success resets to 0, and three failures in a row time the session out.
				mFailedPings = alive ? 0 : mFailedPings + 1;
				if (mFailedPings < mPingTimeouts)
					return;
				// Disposing and clearing the timer inside the lock ensures the event fires only
				// once, even if pings overlap.
				mTimer.Dispose();
				mTimer = null;
			}

			// The handler is called outside the lock, so a handler that calls Start or Shutdown
			// cannot deadlock here.
			EventHandler handler = SessionTimedOut;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
		#endregion
	}
}
