/*
 * Runs CaptureCustomInstaller.Uninstall in a separate AppDomain whose configuration file gives the
 * StandInServer fixture's address as ActivationServiceAddress. It then checks that the server saw
 * one ReleaseActivation for the key in the data file and that the file is gone.
 */
using System;
using System.Collections;
using System.IO;
using TELTATRO.CoreKit;
using TELTATRO.InstallCaptureKit;
using Xunit;
using static TELTATRO.Capture.Tests.LicensingSessionTests;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// L8: uninstalling releases the program's activation (010 over the installer base of 020).
	/// </summary>
	public class UninstallTests : IClassFixture<StandInServer>
	{
		private readonly StandInServer mServer;

		public UninstallTests(StandInServer server)
		{
			mServer = server;
		}

		/// <summary>
		/// The installer host's part, in a domain of its own whose config points at the stand-in server.
		/// </summary>
		private static void UninstallInHost()
		{
			// Static state is per domain, so the common folder must be set again here from the
			// data the test passed in.
			Url.CommonFolder = (string)AppDomain.CurrentDomain.GetData("common");
			new CaptureCustomInstaller().Uninstall(new Hashtable());
		}

		[Fact]
		public void UninstallReleasesTheActivationAndDeletesTheDataFile()
		{
			string folder = UiTestHelper.UseTempCommonFolder();
			string file = Path.Combine(folder, "TorbeTra Capture V6.mcdat");
			File.WriteAllText(file, "<mcldata LicenseKey=\"" + PerpetualKey + "\" />");
			string config = Path.Combine(folder, "host.config");
			File.WriteAllText(config, "<configuration><appSettings><add key=\"ActivationServiceAddress\" value=\"" + mServer.BaseUrl + "\" /></appSettings></configuration>");
			int before = Calls(mServer, "ReleaseActivation");
			AppDomain host = AppDomain.CreateDomain("installer host", null,
				new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
			host.SetData("common", folder);
			// The folder travels by SetData because UninstallInHost runs in the host domain and
			// can't see this method's locals.
			host.DoCallBack(UninstallInHost);
			// Unloading ends the host before the results are checked.
			AppDomain.Unload(host);
			Assert.Equal(1, CallsSince(mServer, "ReleaseActivation licenseKey=" + PerpetualKey, before, 1));
			Assert.False(File.Exists(file));
		}
	}
}
