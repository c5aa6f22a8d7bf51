/*
 * Lists the activation service's status values. XmlSerializer writes and reads them by member name
 * in the service namespace, so renaming a member changes what is matched in the XML. The numbers
 * are not sent.
 */
using System.Xml.Serialization;

namespace Client.Service.ProductActivation.Service.ProductActivation
{
	/// <summary>
	/// The service's activation status; the names and values of TELTATRO.ActivationCommonKit's.
	/// </summary>
	[XmlType(Namespace = ActivationService.Namespace)]
	public enum ActivationStatusCode
	{
		None = 0,
		Ok = 1,
		InvalidLicenseKey = 2,
		InvalidLicenseKeyForProduct = 3,
		LicenseKeyExpired = 4,
		LicenseKeyDisabled = 5,
		OutofActivationsForProduct = 6,
		OutOfActivationsForProductOnDomain = 7,
		UnableToConnectToActivationServer = 8,
		ActivationDisabled = 9,
		NonActivatedMachine = 10,
		UnableToReadDatabase = 11,
		InvalidProduct = 12,
		EvaluationKeyExpired = 13,
		ExtendTrialKeyOk = 14,
		ExtendTrialKeyFailed = 15,
	}
}
