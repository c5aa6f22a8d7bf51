/*
 * Carries a session result code, a session ID and ping settings. The parameterless constructor
 * fills in the default ping values and sets SessionID to -1, while the other constructor stores
 * every value exactly as given.
 */
namespace TELTATRO.ActivationCommonKit
{
	public class SessionRequest
	{
		#region Constants

		/// <summary>
		/// Five minutes in milliseconds: 5 * 60 * 1000 = 300000.
		/// </summary>
		public static readonly int smDefaultPingRate = 5 * 60 * 1000;        // 5 min 
		public static readonly int smDefaultTimeouts = 5;

		#endregion

		#region Member Data

		private SessionRequestCode mCode;
		private int mPingRate;
		private int mPingTimeouts;
		private int mSessionID;

		#endregion

		#region Properties

		public SessionRequestCode Code
		{
			get { return this.mCode; }
			set { this.mCode = value; }
		}

		public int PingRate
		{
			get { return this.mPingRate; }
			set { this.mPingRate = value; }
		}

		public int PingTimeouts
		{
			get { return this.mPingTimeouts; }
			set { this.mPingTimeouts = value; }
		}

		public int SessionID
		{
			get { return this.mSessionID; }
			set { this.mSessionID = value; }
		}

		#endregion

		#region Constructors

		public SessionRequest()
		{
			// Note: still here just for serialization
			this.mPingRate = SessionRequest.smDefaultPingRate;
			this.mPingTimeouts = SessionRequest.smDefaultTimeouts;
			// SessionID starts at -1 rather than the default 0, and Code is left at None.
			this.mSessionID = -1;
		}

		public SessionRequest(int sessionID, int pingRate, int pingTimeouts, SessionRequestCode code)
		{
			this.mPingRate = pingRate;
			this.mPingTimeouts = pingTimeouts;
			this.mCode = code;
			this.mSessionID = sessionID;
		}

		#endregion
	}
}
