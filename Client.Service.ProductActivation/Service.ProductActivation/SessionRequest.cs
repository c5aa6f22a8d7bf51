using System.Xml.Serialization;

namespace Client.Service.ProductActivation.Service.ProductActivation
{
	/// <summary>
	/// The service's answer to a floating session request.
	/// </summary>
	[XmlType(Namespace = ActivationService.Namespace)]
	public class SessionRequest
	{
		public int SessionID { get; set; }

		public int PingRate { get; set; }

		public int PingTimeouts { get; set; }

		public SessionRequestCode Code { get; set; }
	}
}
