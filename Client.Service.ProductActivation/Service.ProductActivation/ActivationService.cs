/*
 * Calls the activation web service over SOAP through SoapHttpClientProtocol. Each public method
 * packs its arguments, in parameter order, into an object array and passes it with the operation
 * name to Invoke. Invoke sends a document-style request synchronously and returns the deserialised
 * response; methods with a result cast its first element. The endpoint is read from the assembly's
 * settings when the proxy is built and can be changed through Url before a call. Network failures
 * and SOAP faults surface as exceptions from Invoke.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Client.Service.ProductActivation.Service.ProductActivation
{
	/// <summary>
	/// SOAP proxy of the product activation web service, in the form a web reference generates.
	/// </summary>
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "ActivationServiceSoap", Namespace = ActivationService.Namespace)]
	public class ActivationService : SoapHttpClientProtocol
	{
		/// <summary>
		/// Used as the request and response namespace, as the XML namespace of the serialised
		/// types, and as the prefix of every SOAP action.
		/// </summary>
		public const string Namespace = "http://tempuri.org/";

		public ActivationService()
		{
			// Read once per proxy, so a later settings change does not move an existing instance.
			this.Url = global::Client.Service.ProductActivation.Properties.Settings.Default.Client_Service_ProductActivation_Service_ProductActivation_ActivationService;
		}

		[SoapDocumentMethod(Namespace + "ActivateProduct2", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public AppActivation ActivateProduct2(string licenseKey, string productCode, int productVersion,
			string machineID, string machineName, string machineDomain, string emailAddress,
			string userFirstName, string userLastName, string ipAddress, int activationRequestVersion)
		{
			// Invoke matches array elements to the method's parameters by position, so this order
			// must follow the parameter list exactly.
			object[] results = this.Invoke("ActivateProduct2", new object[] { licenseKey, productCode,
				productVersion, machineID, machineName, machineDomain, emailAddress, userFirstName,
				userLastName, ipAddress, activationRequestVersion });
			// Element 0 holds the operation's return value.
			return (AppActivation)results[0];
		}

		/// <summary>
		/// Takes the same values as ActivateProduct2 except ipAddress.
		/// </summary>
		[SoapDocumentMethod(Namespace + "ValidateActivation2", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public AppActivation ValidateActivation2(string licenseKey, string productCode, int productVersion,
			string machineID, string machineName, string machineDomain, string emailAddress,
			string userFirstName, string userLastName, int activationRequestVersion)
		{
			object[] results = this.Invoke("ValidateActivation2", new object[] { licenseKey, productCode,
				productVersion, machineID, machineName, machineDomain, emailAddress, userFirstName,
				userLastName, activationRequestVersion });
			return (AppActivation)results[0];
		}

		/// <summary>
		/// There is no return value, so success is a call that does not throw.
		/// </summary>
		[SoapDocumentMethod(Namespace + "ReleaseActivation", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public void ReleaseActivation(string licenseKey, string productCode, int productVersion,
			string machineID, string machineDomain)
		{
			this.Invoke("ReleaseActivation", new object[] { licenseKey, productCode, productVersion,
				machineID, machineDomain });
		}

		/// <summary>
		/// Sends the session ID in addition to the machine values that ReleaseActivation sends.
		/// </summary>
		[SoapDocumentMethod(Namespace + "ReleaseSession", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public void ReleaseSession(string licenseKey, string productCode, int productVersion,
			string machineID, string machineDomain, int sessionID)
		{
			this.Invoke("ReleaseSession", new object[] { licenseKey, productCode, productVersion,
				machineID, machineDomain, sessionID });
		}

		/// <summary>
		/// Sends the same five values as ReleaseActivation.
		/// </summary>
		[SoapDocumentMethod(Namespace + "RequestSession", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public SessionRequest RequestSession(string licenseKey, string productCode, int productVersion,
			string machineID, string machineDomain)
		{
			object[] results = this.Invoke("RequestSession", new object[] { licenseKey, productCode,
				productVersion, machineID, machineDomain });
			return (SessionRequest)results[0];
		}

		[SoapDocumentMethod(Namespace + "SessionPing", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public bool SessionPing(string licenseKey, string productCode, int productVersion,
			string machineID, string machineDomain, int sessionID)
		{
			object[] results = this.Invoke("SessionPing", new object[] { licenseKey, productCode,
				productVersion, machineID, machineDomain, sessionID });
			// The service's bool answer comes back boxed in element 0.
			return (bool)results[0];
		}

		[SoapDocumentMethod(Namespace + "RegisterUser", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public bool RegisterUser(string licenseKey, string productCode, int productVersion, string title,
			string firstName, string lastName, string middleInitial, string emailAddress, string address1,
			string address2, string city, string state, string zipCode, string country, string company,
			string phoneNumber)
		{
			// Sixteen values, from licenseKey to phoneNumber, in the same order as the parameters.
			object[] results = this.Invoke("RegisterUser", new object[] { licenseKey, productCode,
				productVersion, title, firstName, lastName, middleInitial, emailAddress, address1, address2,
				city, state, zipCode, country, company, phoneNumber });
			return (bool)results[0];
		}

		[SoapDocumentMethod(Namespace + "GetAllowedUsersCount", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public PulseUserActivations GetAllowedUsersCount(string licenseKey, string productCode, int productVersion)
		{
			object[] results = this.Invoke("GetAllowedUsersCount", new object[] { licenseKey, productCode,
				productVersion });
			return (PulseUserActivations)results[0];
		}

		[SoapDocumentMethod(Namespace + "IsFeedbackServiceKeyValid", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public AppActivation IsFeedbackServiceKeyValid(string licenseKey)
		{
			// Only the license key is sent; the answer uses the same AppActivation type as
			// activation.
			object[] results = this.Invoke("IsFeedbackServiceKeyValid", new object[] { licenseKey });
			return (AppActivation)results[0];
		}

		[SoapDocumentMethod(Namespace + "ValidateActiveSession", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
		public bool ValidateActiveSession(string licenseKey, string productCode, int productVersion,
			string machineID, int sessionID)
		{
			object[] results = this.Invoke("ValidateActiveSession", new object[] { licenseKey, productCode,
				productVersion, machineID, sessionID });
			return (bool)results[0];
		}
	}
}
