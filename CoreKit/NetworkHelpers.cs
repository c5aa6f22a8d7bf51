using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// This machine's network names.
	/// </summary>
	public static class NetworkHelpers
	{
		#region Public Functions
		/// <summary>
		/// The machine's domain, or "" when it has none.
		/// </summary>
		public static string GetNetworkDomainName()
		{
			try
			{
				string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
				if (string.IsNullOrEmpty(domain) || domain == "(none)")
					return "";
				return domain;
			}
			catch (NetworkInformationException)
			{
				return "";
			}
		}

		/// <summary>
		/// The machine's first IPv4 address that is not loopback, or "".
		/// </summary>
		public static string GetIPAddress()
		{
			try
			{
				foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
					if (a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
						return a.ToString();
			}
			catch (SocketException)
			{
			}
			return "";
		}
		#endregion
	}
}
