// Stand-in for the product activation web service (Service.ProductActivation/ActivationService.asmx)
// that the activation client of 015 calls. It answers the ten SOAP 1.1 calls of that service on
// 127.0.0.1 and ALWAYS refuses: activation, validation and the feedback-key check answer a status
// other than Ok with no activation code, a session request answers a refusal code, pings, session
// checks and registration answer false, the two releases do nothing, the user count is zero.
// It never signs an activation code and holds no key. Any GET answers a short text, so that the
// program's connection check can be pointed here too.
//
// Usage: mono ActivationServer.exe PORT    (prints "ActivationServer listening on URL" once ready)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace TELTATRO.Stubs
{
	/// <summary>
	/// A licence server that refuses every request; see the top of this file.
	/// </summary>
	public static class ActivationServer
	{
		#region Constants
		private const string smServicePath = "/Service.ProductActivation/ActivationService.asmx";
		private const string smServiceNamespace = "http://tempuri.org/";
		private const string smSoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		#endregion

		#region Main
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: ActivationServer.exe PORT");
				return 2;
			}
			string prefix = string.Format("http://127.0.0.1:{0}/", port);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("ActivationServer listening on " + prefix);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Console.WriteLine("error " + e.Message);
				}
				finally
				{
					context.Response.Close();
				}
			}
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Answers one request: a GET with a short text, a SOAP call at the service path with its
		/// refusal, anything else with 404.
		/// </summary>
		private static void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			if (request.HttpMethod == "GET")
			{
				Console.WriteLine("GET " + request.Url.AbsolutePath);
				Send(context.Response, 200, "text/plain", "Activation service stand-in: it refuses every activation.");
				return;
			}
			if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.Equals(smServicePath, StringComparison.OrdinalIgnoreCase))
			{
				Send(context.Response, 404, "text/plain", "Not found");
				return;
			}

			XmlDocument body = new XmlDocument();
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body.LoadXml(reader.ReadToEnd());
			XmlNamespaceManager ns = new XmlNamespaceManager(body.NameTable);
			ns.AddNamespace("soap", smSoapNamespace);
			XmlElement call = body.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
			string method = (request.Headers["SOAPAction"] ?? "").Trim('"');
			method = method.StartsWith(smServiceNamespace) ? method.Substring(smServiceNamespace.Length) : (call != null ? call.LocalName : "");
			XmlElement key = call == null ? null : call["licenseKey", smServiceNamespace];
			Console.WriteLine("{0} licenseKey={1}", method, key == null ? "" : key.InnerText);

			string result;
			switch (method)
			{
				case "ActivateProduct2":
				case "IsFeedbackServiceKeyValid":
					result = Activation("InvalidLicenseKey");
					break;
				case "ValidateActivation2":
					result = Activation("NonActivatedMachine");
					break;
				case "RequestSession":
					result = "<SessionID>0</SessionID><PingRate>0</PingRate><PingTimeouts>0</PingTimeouts><Code>InvalidLicenseKey</Code>";
					break;
				case "SessionPing":
				case "ValidateActiveSession":
				case "RegisterUser":
					result = "false";
					break;
				case "GetAllowedUsersCount":
					result = "<ExternalUsersCount>0</ExternalUsersCount><InternalUsersCount>0</InternalUsersCount>";
					break;
				case "ReleaseActivation":
				case "ReleaseSession":
					result = null;
					break;
				default:
					Send(context.Response, 500, "text/xml; charset=utf-8", Envelope(string.Format(
						"<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown method {0}</faultstring></soap:Fault>",
						System.Security.SecurityElement.Escape(method))));
					return;
			}
			string inner = result == null ? "" : string.Format("<{0}Result>{1}</{0}Result>", method, result);
			Send(context.Response, 200, "text/xml; charset=utf-8", Envelope(string.Format(
				"<{0}Response xmlns=\"{1}\">{2}</{0}Response>", method, smServiceNamespace, inner)));
		}

		/// <summary>
		/// An AppActivation with the given refusal, no activation code and no dates or counts.
		/// </summary>
		private static string Activation(string status)
		{
			return "<Status>" + status + "</Status><ExpiredDate xsi:nil=\"true\" />" +
				"<WarnSubscriptionDaysLeft xsi:nil=\"true\" /><EvaluationOnlineActivationChecks xsi:nil=\"true\" />";
		}

		private static string Envelope(string body)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + smSoapNamespace +
				"\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
				"<soap:Body>" + body + "</soap:Body></soap:Envelope>";
		}

		private static void Send(HttpListenerResponse response, int status, string contentType, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
		}
		#endregion
	}
}
