using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TELTATRO.ActivationCommonKit;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.LicensingKit;
using Xunit;
using static TELTATRO.Capture.Tests.UiTestHelper;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// L3 floating session and L4 release, against the stand-in server (which refuses).
	/// </summary>
	public class LicensingSessionTests : IClassFixture<StandInServer>, IDisposable
	{
		internal const string FloatingKey = "I5FL3ABCDEFGHIJKLMNOPQRSTUVWXYZ012345678";
		internal const string PerpetualKey = "I5PE1ABCDEFGHIJKLMNOPQRSTUVWXYZ012345678";
		private static readonly List<string> smRoots = new List<string>();
		private readonly StandInServer mServer;

		public LicensingSessionTests(StandInServer server)
		{
			mServer = server;
		}

		/// <summary>
		/// A controller as the program makes it, with its own registry root and data file (holding key),
		/// its service client at the stand-in server.
		/// </summary>
		internal static LicenseController NewController(StandInServer server, string key)
		{
			UseTempCommonFolder();
			Branding.Name = Brand.Capture;
			GlobalVariables.ProgramVersion = "V6";
			GlobalVariables.ProgramTitle = "TorbeTra Capture V6";
			new TELTATRO.AppKit.Application();
			string root = "CaptureTests-" + Guid.NewGuid().ToString("N");
			lock (smRoots)
				smRoots.Add(root);
			LicenseController lc = new LicenseController(root) { KeyVersion = "6", RegisterBenefits = "Registered users hear of updates." };
			lc.ServiceClient.UrlSource = server.ServiceUrl;
			lc.DataFile.LicenseKey = key;
			lc.DataFile.Save();
			return lc;
		}

		internal static void DeleteRegistryRoots()
		{
			lock (smRoots)
			{
				foreach (string root in smRoots)
					Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\TorbeTra\\" + root, false);
				smRoots.Clear();
			}
		}

		internal static int Calls(StandInServer server, string line)
		{
			return server.Log.Count(l => l.StartsWith(line));
		}

		/// <summary>
		/// The calls logged since before was counted, once expected of them came (or 20 seconds passed).
		/// </summary>
		internal static int CallsSince(StandInServer server, string line, int before, int expected)
		{
			WaitUntil(() => Calls(server, line) - before >= expected);
			return Calls(server, line) - before;
		}

		/// <summary>
		/// The stand-in never grants a session: this hands the controller one as a server's grant would.
		/// </summary>
		private static void GrantSession(LicenseController lc, int pingRate, int pingTimeouts)
		{
			SessionRequest grant = new SessionRequest(7, pingRate, pingTimeouts, SessionRequestCode.SessionCreated);
			typeof(LicenseController).GetMethod("ProcessValidSession", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(lc, new object[] { FloatingKey, 6, grant });
		}

		public void Dispose()
		{
			DeleteRegistryRoots();
		}

		[Fact]
		public void RequestSessionCountsDownThenShowsTheServersRefusal()
		{
			using (MessageSink sink = new MessageSink())
			{
				LicenseController lc = NewController(mServer, FloatingKey);
				int before = Calls(mServer, "RequestSession");
				var run = RunSta(() => lc.RequestSession());
				SessionRequestDialog d = WaitForForm<SessionRequestDialog>();
				Assert.True(WaitUntil(() => OnUi(d, () => Find<Label>(d, "mStatus").Text).StartsWith("Requesting Session in")));
				Assert.False(run.Result);
				Assert.Equal(1, CallsSince(mServer, "RequestSession licenseKey=" + FloatingKey, before, 1));
				Assert.Equal(new[] { "The license key entered is invalid." }, sink.Messages);
			}
		}

		[Fact]
		public void FailedPingsShowTheTimeoutDialogAndAFailedNewSessionExits()
		{
			using (MessageSink sink = new MessageSink())
			{
				LicenseController lc = NewController(mServer, FloatingKey);
				var window = RunSta(() => { System.Windows.Forms.Application.Run(new ExitResponder()); return true; });
				ExitResponder editor = WaitForForm<ExitResponder>();
				TELTATRO.AppKit.Application.Shared.PrimaryEditor = editor;
				int before = Calls(mServer, "SessionPing");
				GrantSession(lc, 200, 2);
				LicensingTimeoutDialog t = WaitForForm<LicensingTimeoutDialog>();
				Assert.Equal(2, CallsSince(mServer, "SessionPing licenseKey=" + FloatingKey, before, 2));
				t.BeginInvoke(new Action(() => Find<Button>(t, "mRequestSession").PerformClick()));
				SessionRequestDialog d = WaitForForm<SessionRequestDialog>();
				d.BeginInvoke(new Action(() => Find<Button>(d, "mRequest").PerformClick()));
				Assert.True(window.Wait(20000) && editor.Exited);
				Assert.EndsWith("This product will now close. Files with unsaved changes will be saved.", sink.Messages.Single());
				lc.Shutdown();
			}
		}

		[Fact]
		public void PingsFailingTheGivenTimesInARowRaiseSessionTimedOutOnce()
		{
			int raised = 0, before = Calls(mServer, "SessionPing");
			using (ActivationPingController ping = new ActivationPingController(100, 3, FloatingKey, 6, 7, mServer.ServiceUrl))
			{
				ping.SessionTimedOut += (s, e) => Interlocked.Increment(ref raised);
				ping.Start(null);
				Assert.True(WaitUntil(() => raised > 0));
				Thread.Sleep(600);
				Assert.Equal(1, raised);
				Assert.Equal(3, CallsSince(mServer, "SessionPing", before, 3));
			}
		}

		[Fact]
		public void ShutdownReleasesALiveSessionOnce()
		{
			LicenseController lc = NewController(mServer, FloatingKey);
			int before = Calls(mServer, "ReleaseSession");
			GrantSession(lc, 600000, 5);
			lc.Shutdown();
			lc.Shutdown();
			Assert.Equal(1, CallsSince(mServer, "ReleaseSession licenseKey=" + FloatingKey, before, 1));
		}

		[Fact]
		public void ReleaseActivationCallsTheServerAndDeletesTheDataFile()
		{
			LicenseController lc = NewController(mServer, PerpetualKey);
			Assert.True(lc.DataFile.SourceUrl.DoesFileExist());
			int before = Calls(mServer, "ReleaseActivation");
			lc.ReleaseActivation();
			Assert.Equal(1, CallsSince(mServer, "ReleaseActivation licenseKey=" + PerpetualKey, before, 1));
			Assert.False(lc.DataFile.SourceUrl.DoesFileExist());
		}

		[Fact]
		public void ReleaseActivationDeletesTheDataFileWhenTheServerCannotBeReached()
		{
			LicenseController lc = NewController(mServer, PerpetualKey);
			lc.ExecContext = new ExecContext();
			lc.ServiceClient.UrlSource = "http://127.0.0.1:1/Service.ProductActivation/ActivationService.asmx";
			lc.ReleaseActivation();
			Assert.IsType<System.Net.WebException>(lc.ExecContext.LastException);
			Assert.False(lc.DataFile.SourceUrl.DoesFileExist());
		}

		/// <summary>
		/// The main window's part: File ▸ Exit closes it.
		/// </summary>
		private class ExitResponder : Form, IResponder
		{
			public bool Exited;

			public bool OnCommand(CommandContext context)
			{
				Exited |= context.Command is FileExitCommand;
				Close();
				return true;
			}
		}
	}
}
