using System;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.Win32;
using TELTATRO.ActivationCommonKit;
using TELTATRO.CoreKit;
using TELTATRO.LicensingKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// The rules the start-up check rests on: trial days, the stored activation checked offline, key lengths.
	/// </summary>
	public class LicensingRuleTests : IClassFixture<StandInServer>
	{
		private readonly StandInServer mServer;

		/// <summary>
		/// xunit builds a new instance for each test, so every test points the settings at the
		/// shared server and gets a fresh empty data folder.
		/// </summary>
		public LicensingRuleTests(StandInServer server)
		{
			mServer = server;
			UiTestHelper.PointSettingsAt(server);
			UiTestHelper.UseTempCommonFolder();
		}

		/// <summary>
		/// Writes one of the controller's trial values (suffix "" is the start date) where the program keeps them.
		/// </summary>
		internal static void SetTrialValue(LicenseController lc, string suffix, string value)
		{
			XmlDocument key = new XmlDocument();
			key.Load(lc.PublicKey.ToFileSystemPath());
			// The name joins the hash of the public key's XML with the trial and key versions and
			// the suffix, so another key or version gives another value.
			string name = string.Format("Trial_{0}{1}_StartDate{2}", key.OuterXml.GetHashCode() + lc.TrialVersion, lc.KeyVersion, suffix);
			using (RegistryKey lists = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\ImageLists"))
				lists.SetValue(name, value);
		}

		/// <summary>
		/// A fresh trial whose start date is then moved to the given time.
		/// </summary>
		internal static void SetTrialStart(LicenseController lc, DateTime start)
		{
			lc.ResetTrialKeyValues();
			SetTrialValue(lc, "", Value.GetStringValue(start));
		}

		/// <summary>
		/// Starts the check, reads the trial days the wizard offers, and cancels it.
		/// </summary>
		internal static int TrialDaysAtStart(LicenseController lc)
		{
			// Start shows the wizard modally, so it runs on its own STA thread while this thread
			// finds and cancels the wizard; cancelling makes Start return false.
			Task<bool> start = UiTestHelper.RunSta(() => lc.Start(null));
			EnterLicenseWizardDialog wizard = UiTestHelper.WaitForForm<EnterLicenseWizardDialog>(start);
			LicenseStartTests.Click(wizard, "mCancel");
			Assert.False(UiTestHelper.Done(start));
			return lc.TrialDaysLeft;
		}

		[Fact]
		public void TrialCountsDownWholeDaysFromItsStart()
		{
			LicenseController lc = LicenseStartTests.NewController();
			// The test expects 15 days left when the start is 5.5 days back.
			SetTrialStart(lc, DateTime.Now.AddDays(-5.5));
			Assert.Equal(15, TrialDaysAtStart(lc));
		}

		[Fact]
		public void ClockSetBackBeforeTheStartEndsTheTrialForGood()
		{
			LicenseController lc = LicenseStartTests.NewController();
			SetTrialStart(lc, DateTime.Now.AddDays(2));
			Assert.Equal(-1, TrialDaysAtStart(lc));
			// Moving the start date back to now must not revive the trial: it stays at -1.
			SetTrialValue(lc, "", Value.GetStringValue(DateTime.Now));
			Assert.Equal(-1, TrialDaysAtStart(lc));
		}

		[Fact]
		public void StoredCodeIsCheckedOfflineAndAForgedOneFails()
		{
			LicenseController lc = LicenseStartTests.NewController();
			lc.DataFile.LicenseKey = LicenseStartTests.smKey;
			lc.DataFile.EmailAddress = "ann@example.com";
			// Forty zero bytes give a code that must fail the offline check.
			lc.DataFile.ActivationCode = Convert.ToBase64String(new byte[40]);
			lc.LastActivation = DateTime.Now;
			int calls = mServer.Log.Length;
			using (MessageSink sink = new MessageSink())
			{
				Assert.False(UiTestHelper.Done(UiTestHelper.RunSta(() => lc.Start(null))));
				Assert.Contains("Unable to verify the activation", sink.Messages[0]);
			}
			// An unchanged log length shows the check made no server call, and the failed code has
			// been cleared from the data file.
			Assert.Equal(calls, mServer.Log.Length);
			Assert.Equal("", lc.DataFile.ActivationCode);
		}

		[Fact]
		public void KeyMustHaveFortyCharactersOrFortySevenWithDashes()
		{
			LicenseController lc = LicenseStartTests.NewController();
			string key = LicenseStartTests.smKey;
			Assert.True(lc.VerifyUserKey(key));
			Assert.True(lc.VerifyUserKey(LicenseKey.InjectDividers(key)));
			// A key one character short fails both bare and with a trailing dash, and a 48th
			// character after the dashes fails too.
			Assert.False(lc.VerifyUserKey(key.Substring(1)));
			Assert.False(lc.VerifyUserKey(key.Substring(1) + "-"));
			Assert.False(lc.VerifyUserKey(LicenseKey.InjectDividers(key) + "A"));
			Assert.False(lc.VerifyUserKey(""));
		}
	}
}
