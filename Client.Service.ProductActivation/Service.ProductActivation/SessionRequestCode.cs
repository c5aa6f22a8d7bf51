using System.Xml.Serialization;

namespace Client.Service.ProductActivation.Service.ProductActivation
{
	/// <summary>
	/// The service's session request outcome; the names and values of TELTATRO.ActivationCommonKit's.
	/// </summary>
	[XmlType(Namespace = ActivationService.Namespace)]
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
