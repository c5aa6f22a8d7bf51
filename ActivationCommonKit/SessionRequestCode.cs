/*
 * Outcome codes for session requests, from SessionCreated to failures such as NoSessionsAvailable.
 */
namespace TELTATRO.ActivationCommonKit
{
	public enum SessionRequestCode
	{
		None = 0,
		SessionCreated = 1,
		InvalidLicenseKey = 2,
		LicenseKeyDisabled = 3,
		InvalidProductRequest = 4,
		MachineNotActivated = 5,
		NoSessionsAvailable = 6,
	}
}
