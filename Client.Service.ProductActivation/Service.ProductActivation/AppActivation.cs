/*
 * Carries the fields of the service's activation answer, filled by XmlSerializer through the
 * public setters. The IsNullable elements let the service send nil for the expiry date and the
 * counters, which then arrive as null.
 */
using System;
using System.Xml.Serialization;

namespace Client.Service.ProductActivation.Service.ProductActivation
{
	/// <summary>
	/// The service's answer to an activation or validation.
	/// </summary>
	[XmlType(Namespace = ActivationService.Namespace)]
	public class AppActivation
	{
		public string ActivationCode { get; set; }

		public ActivationStatusCode Status { get; set; }

		[XmlElement(IsNullable = true)]
		public DateTime? ExpiredDate { get; set; }

		[XmlElement(IsNullable = true)]
		public int? WarnSubscriptionDaysLeft { get; set; }

		[XmlElement(IsNullable = true)]
		public int? EvaluationOnlineActivationChecks { get; set; }
	}
}
