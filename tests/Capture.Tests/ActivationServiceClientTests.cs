/*
 * Runs each of the ten ActivationServiceClient calls once against the StandInServer fixture, which
 * xUnit creates once and shares across this class. The first test checks the refusal each call
 * turns into a result object. It then reads the server's request log to confirm that the calls
 * arrived in order, under the names the server logged, and that each line ends with the license
 * key. The second test aims the client at port 9 on loopback and expects the connection failure to
 * reach the caller as a WebException.
 */
using System.Linq;
using System.Net;
using Client.Service.ProductActivation;
using TELTATRO.ActivationCommonKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// A3: the ten calls of the activation client, answered by the stand-in server on 127.0.0.1.
	/// </summary>
	public class ActivationServiceClientTests : IClassFixture<StandInServer>
	{
		/// <summary>
		/// The same key goes into every call, so the final check can require it at the end of every
		/// logged line.
		/// </summary>
		private const string smKey = "ABCD1-EFGHI-KLMNO-PQRST-UVWXY-ZABCD-EFGHI-KLMNO";
		private readonly StandInServer mServer;

		public ActivationServiceClientTests(StandInServer server)
		{
			mServer = server;
		}

		[Fact]
		public void EveryCallReturnsTheServersRefusal()
		{
			// The client is disposed before the log is read, so every request has been sent by
			// then.
			using (ActivationServiceClient client = new ActivationServiceClient(mServer.ServiceUrl))
			{
				AppActivation activation = client.ActivateProduct(smKey, "CAPTURE", 3, "MACHINE-1", "host", "domain", "user@example.com", "Ann", "Lee", "127.0.0.1");
				Assert.Equal(ActivationStatusCode.InvalidLicenseKey, activation.Status);
				Assert.Null(activation.ActivationCode);
				Assert.Null(activation.ExpiredDate);
				Assert.Null(activation.WarnSubscriptionDaysLeft);
				AppActivation validation = client.ValidateActivation(smKey, "CAPTURE", 3, "MACHINE-1", "host", "domain", "user@example.com", "Ann", "Lee");
				Assert.Equal(ActivationStatusCode.NonActivatedMachine, validation.Status);
				Assert.Null(validation.ActivationCode);
				Assert.Equal(ActivationStatusCode.InvalidLicenseKey, client.IsFeedbackServiceKeyValid(smKey).Status);
				SessionRequest session = client.RequestSession(smKey, "CAPTURE", 3, "MACHINE-1", "domain");
				Assert.Equal(SessionRequestCode.InvalidLicenseKey, session.Code);
				// The zero session id from the refused RequestSession is passed on to the later
				// session calls.
				Assert.Equal(0, session.SessionID);
				Assert.False(client.SessionPing(smKey, "CAPTURE", 3, "MACHINE-1", "domain", 0));
				Assert.False(client.ValidateActiveSession(smKey, "CAPTURE", 3, "MACHINE-1", 0));
				Assert.False(client.RegisterUser(smKey, "CAPTURE", 3, "Ms", "Ann", "Lee", "B", "user@example.com", "1 Road", "", "Town", "ST", "12345", "US", "Co", "555"));
				// ReleaseActivation and ReleaseSession return nothing; only their log lines show
				// that they were sent.
				client.ReleaseActivation(smKey, "CAPTURE", 3, "MACHINE-1", "domain");
				client.ReleaseSession(smKey, "CAPTURE", 3, "MACHINE-1", "domain", 0);
				PulseUserActivations users = client.GetAllowedUsersCount(smKey, "CAPTURE", 3);
				Assert.Equal(0, users.ExternalUsersCount + users.InternalUsersCount);
			}
			// The first space-separated word of each line is the method name. The first two calls
			// appear in the log as ActivateProduct2 and ValidateActivation2.
			Assert.Equal(new[] { "ActivateProduct2", "ValidateActivation2", "IsFeedbackServiceKeyValid", "RequestSession", "SessionPing",
				"ValidateActiveSession", "RegisterUser", "ReleaseActivation", "ReleaseSession", "GetAllowedUsersCount" },
				mServer.WaitForLog(10).Select(line => line.Split(' ')[0]));
			// Checks every line in the log, not just the ten read above.
			Assert.All(mServer.Log, line => Assert.EndsWith("licenseKey=" + smKey, line));
		}

		[Fact]
		public void UnreachableServiceThrowsToTheCaller()
		{
			// Nothing answers here, so the call itself must throw rather than return a refusal.
			using (ActivationServiceClient client = new ActivationServiceClient("http://127.0.0.1:9/Service.ProductActivation/ActivationService.asmx"))
				Assert.Throws<WebException>(() => client.ValidateActivation(smKey, "CAPTURE", 3, "M", "h", "d", "e", "f", "l"));
		}
	}
}
