/*
 * Outcome codes for activation and trial-extension requests, from success through key, product,
 * server and database failures; None is zero and so is the default value.
 */
namespace TELTATRO.ActivationCommonKit
{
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
