using System.Xml.Serialization;

namespace Client.Service.ProductActivation.Service.ProductActivation
{
	/// <summary>
	/// The service's count of the users a floating key allows.
	/// </summary>
	[XmlType(Namespace = ActivationService.Namespace)]
	public class PulseUserActivations
	{
		public int ExternalUsersCount { get; set; }

		public int InternalUsersCount { get; set; }
	}
}
