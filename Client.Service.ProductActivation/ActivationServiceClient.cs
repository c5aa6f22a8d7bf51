/*
 * Wraps a web-service proxy (ActivationService) and converts its service-side result types into
 * the matching TELTATRO.ActivationCommonKit types that callers use. Each public method forwards
 * its arguments to the proxy method of the same purpose, then passes any structured result through
 * a private Convert method. The proxy is created in a constructor and kept in mService until
 * Dispose releases it. Every property and call reads mService, so they are meant to be used
 * between construction and Dispose.
 */
using System;
using System.Net;
using ActivationService = Client.Service.ProductActivation.Service.ProductActivation.ActivationService;
using TELTATRO.ActivationCommonKit;
using ActivationCommonKit = TELTATRO.ActivationCommonKit;
using ServiceAppActivation = Client.Service.ProductActivation.Service.ProductActivation.AppActivation;
using TELTATRO.CoreKit;

namespace Client.Service.ProductActivation
{
	//**********************************************************************************************
	// ActivationServiceClient
	//**********************************************************************************************
	public class ActivationServiceClient : Controller, IDisposable
	{
		/// <summary>
		/// The finalizer passes false, so Dispose(bool) returns at once and the proxy is never
		/// touched from the finalizer thread.
		/// </summary>
		~ ActivationServiceClient ()
		{
			Dispose (false);
		}

		protected void Dispose (bool disposing)
		{
			// The mIsDisposed check makes repeated Dispose calls harmless, and the disposing check
			// keeps the finalizer path from doing any work.
			if (mIsDisposed || !disposing)
				return;

			if (mService != null)
			{
				mService.Dispose ();
				// Clearing the reference drops the disposed proxy, so this object no longer holds
				// it.
				mService = null;
			}

			mIsDisposed = true;
		}

		public void Dispose ()
		{
			Dispose (true);
			// Cleanup has already run, so the finalizer is skipped.
			GC.SuppressFinalize (this);
		}

		// Local data
		private bool mIsDisposed = false;
		/// <summary>
		/// Owned by this instance: created in a constructor and disposed in Dispose(bool).
		/// </summary>
		private ActivationService mService = null;

		/// <summary>
		/// Reads or replaces the proxy's endpoint, so the target can change after construction.
		/// </summary>
		public string UrlSource
		{
			get
			{
				return mService.Url;
			}

			set
			{
				mService.Url = value;
			}
		}
		
		/// <summary>
		/// Passed straight to the proxy, so it applies to every later service call.
		/// </summary>
		public IWebProxy Proxy
		{
			get
			{
				return mService.Proxy;
			}

			set
			{
				mService.Proxy = value;
			}
		}

		//------------------------------------------------------------------------------------------
		// Constructors
		//------------------------------------------------------------------------------------------

		public ActivationServiceClient ()
		{
			mService = new ActivationService ();
			// The parameterless constructor targets a fixed default endpoint.
			mService.Url = "https://activation.example/Service.ProductActivation/ActivationService.asmx";
		}

		/// <summary>
		/// Uses the caller's URL as the endpoint.
		/// </summary>
		public ActivationServiceClient (String urlSource)
		{
			mService = new ActivationService ();
			mService.Url = urlSource;
		}

		/// <summary>
		/// Copies five fields from the service result into a new local AppActivation, mapping the
		/// status through ConvertActivationStatus.
		/// </summary>
		private AppActivation ConvertAppActivation (ServiceAppActivation activation)
		{
			return new AppActivation (activation.ActivationCode, ConvertActivationStatus (activation.Status),
				activation.ExpiredDate, activation.WarnSubscriptionDaysLeft,
				activation.EvaluationOnlineActivationChecks);
		}

		private ActivationStatusCode ConvertActivationStatus (Service.ProductActivation.ActivationStatusCode activationStatus)
		{
			// A plain numeric cast, so both enums must keep the same underlying values; a service
			// status of 2 becomes whichever local member has value 2.
			return (ActivationStatusCode)activationStatus;
		}

		private SessionRequest ConvertSessionRequest (Service.ProductActivation.SessionRequest request)
		{
			// The request code is cast by number in the same way as the activation status.
			return new SessionRequest (request.SessionID, request.PingRate, request.PingTimeouts, (SessionRequestCode)request.Code);
		}

		private PulseUserActivations ConvertPulseUsers (Service.ProductActivation.PulseUserActivations users)
		{
			// A null service result maps to null rather than to an object with zero counts.
			if (users == null)
				return null;
			
			return new PulseUserActivations (users.ExternalUsersCount, users.InternalUsersCount);
		}

		public ActivationCommonKit.AppActivation ActivateProduct (String licenseKey, String productCode,
			Int32 productVersion, String machineID, String machineName, String machineDomain,
			String emailAddress, String userFirstName, String userLastName, String ipAddress)
		{
			// Calls the "2" variant of the service method and appends the client's current request
			// version, which the public signature does not expose.
			ServiceAppActivation result = mService.ActivateProduct2 (licenseKey, productCode, productVersion,
				machineID, machineName, machineDomain, emailAddress, userFirstName, userLastName, ipAddress,
				ActivationCode.CurrentActivationRequestVersion);

			return ConvertAppActivation (result);
		}

		public void ReleaseActivation (string licenseKey, string productCode, Int32 productVersion, string machineID, string machineDomain)
		{
			mService.ReleaseActivation (licenseKey, productCode, productVersion, machineID, machineDomain);
		}

		public void ReleaseSession (string licenseKey, string productCode, Int32 productVersion, string machineID, string machineDomain, Int32 sessionID)
		{
			mService.ReleaseSession (licenseKey, productCode, productVersion, machineID, machineDomain, sessionID);
		}

		public ActivationCommonKit.SessionRequest RequestSession (string licenseKey, string productCode, Int32 productVersion, string machineID, string machineDomain)
		{
			// The service-side session result is converted into the common-kit type before it is
			// returned.
			Service.ProductActivation.SessionRequest result = mService.RequestSession (licenseKey, productCode, productVersion, machineID, machineDomain);
			
			return ConvertSessionRequest (result);
		}

		public bool SessionPing (string licenseKey, string productCode, Int32 productVersion, string machineID, string machineDomain, Int32 sessionID)
		{
			return mService.SessionPing (licenseKey, productCode, productVersion, machineID, machineDomain, sessionID);
		}

		public ActivationCommonKit.AppActivation ValidateActivation (string licenseKey, string productCode,
			Int32 productVersion, string machineID, string machineName, string machineDomain, string emailAddress,
			string userFirstName, string userLastName)
		{
			// Like ActivateProduct, this calls the "2" variant with the current request version
			// added, but it sends no IP address.
			ServiceAppActivation result = mService.ValidateActivation2 (licenseKey, productCode, productVersion,
				machineID, machineName, machineDomain, emailAddress, userFirstName, userLastName, ActivationCode.CurrentActivationRequestVersion);

			return ConvertAppActivation (result);
		}

		public bool RegisterUser (string licenseKey, string productCode, Int32 productVersion, string title,
			string firstName, string lastName, string middleInitial,
			string emailAddress, string address1, string address2, string city,
			string state, string zipCode, string country,
			string company, string phoneNumber)
		{
			return mService.RegisterUser (licenseKey, productCode, productVersion, title, firstName,
				lastName, middleInitial, emailAddress, address1, address2, city, state, zipCode,
				country, company, phoneNumber);
		}

		public ActivationCommonKit.PulseUserActivations GetAllowedUsersCount (string licenseKey, string productCode, Int32 productVersion)
		{
			Service.ProductActivation.PulseUserActivations result =
				mService.GetAllowedUsersCount (licenseKey, productCode, productVersion);
			
			// If the service returns null, the caller also gets null.
			return ConvertPulseUsers (result);
		}

		public ActivationCommonKit.AppActivation IsFeedbackServiceKeyValid (String licenseKey)
		{
			// Takes only a license key, but the result still comes back as a full AppActivation.
			ServiceAppActivation result = mService.IsFeedbackServiceKeyValid (licenseKey);
			return ConvertAppActivation (result);
		}

		public bool ValidateActiveSession (string licenseKey, string productCode,
			Int32 productVersion, string machineID, Int32 sessionID)
		{
			return mService.ValidateActiveSession (licenseKey, productCode, productVersion, machineID, sessionID);
		}
	}
}
