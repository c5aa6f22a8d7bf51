/*
 * Tests the license controller's expiry warning, its expired notice and the purchase dialog behind
 * Buy Now. Each test runs the dialog code on an STA thread through RunSta, waits for the form to
 * appear, reads its title and labels on the UI thread and clicks a button with BeginInvoke, which
 * ends the run. The warning is reached through reflection on a non-public method. xUnit builds one
 * StandInServer for the whole class and calls Dispose after every test.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.ActivationCommonKit;
using TELTATRO.LicensingKit;
using Xunit;
using static TELTATRO.Capture.Tests.LicensingSessionTests;
using static TELTATRO.Capture.Tests.UiTestHelper;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// L6 expiry warning, expired notice and the purchase dialog (its browser cannot navigate under Mono).
	/// </summary>
	public class ExpiryTests : IClassFixture<StandInServer>, IDisposable
	{
		private readonly StandInServer mServer;

		public ExpiryTests(StandInServer server)
		{
			mServer = server;
		}

		/// <summary>
		/// Runs after every test and deletes the registry roots through the LicensingSessionTests
		/// helper, so each test starts from fresh registry data.
		/// </summary>
		public void Dispose()
		{
			DeleteRegistryRoots();
		}

		/// <summary>
		/// Runs the warning the way a check of a valid subscription or evaluation activation does
		/// (the stand-in never validates one, so it is called directly).
		/// </summary>
		private static Task<bool> Warn(LicenseController lc, int daysLeft, LicenseType type)
		{
			// Looked up by name; if the method were renamed, warn would be null and Invoke would
			// throw. The expiry date passed in is today plus daysLeft, so 5 means five days from
			// today.
			MethodInfo warn = typeof(LicenseController).GetMethod("ShowExpirationMessage", BindingFlags.NonPublic | BindingFlags.Instance);
			return RunSta(() => { warn.Invoke(lc, new object[] { DateTime.Now.Date.AddDays(daysLeft), type }); return true; });
		}

		private LicenseController NewExpiringController(string key)
		{
			LicenseController lc = NewController(mServer, key);
			// The warning window is 10 days, so 10 days left is inside it and 11 is outside.
			lc.ECommercePage = lc.ECommerceSubscriptionPage = mServer.BaseUrl + "/store";
			lc.DataFile.WarnSubscriptionDaysLeft = 10;
			return lc;
		}

		[Fact]
		public void TheExpiryWarningsBuyNowOpensThePurchaseDialog()
		{
			LicenseController lc = NewExpiringController("I5SU2ABCDEFGHIJKLMNOPQRSTUVWXYZ012345678");
			var run = Warn(lc, 5, LicenseType.Subscription);
			SubscriptionExpiringDialog d = WaitForForm<SubscriptionExpiringDialog>(run);
			Assert.Equal("Subscription Expiring", OnUi(d, () => d.Text));
			Assert.StartsWith("Your subscription key will expire on", OnUi(d, () => Find<Label>(d, "mMessage").Text));
			// BeginInvoke posts the click and does not wait, because the click opens a second
			// modal dialog on the same run.
			d.BeginInvoke(new Action(() => Find<Button>(d, "mBuyNow").PerformClick()));
			PurchaseLicenseDialog p = WaitForForm<PurchaseLicenseDialog>(run);
			Assert.Equal("Connecting to the TorbeTra eCommerce WebSite...", OnUi(p, () => Find<Label>(p, "mMessage").Text));
			p.BeginInvoke(new Action(p.Close));
			Assert.True(run.Wait(20000));
			// The warning records today's date once the dialog has closed.
			Assert.Equal(DateTime.Now.Date, lc.DataFile.LastSubscriptionWarning);
		}

		[Fact]
		public void TheWarningShowsOnlyInsideTheWarningWindowAndOnceADay()
		{
			LicenseController lc = NewExpiringController("I5EV5ABCDEFGHIJKLMNOPQRSTUVWXYZ012345678");
			// 11 days left is outside the window, so the run ends without a dialog.
			Assert.True(Warn(lc, 11, LicenseType.Evaluation).Wait(5000));
			var run = Warn(lc, 10, LicenseType.Evaluation);
			SubscriptionExpiringDialog d = WaitForForm<SubscriptionExpiringDialog>(run);
			Assert.Equal("Evaluation Expiring", OnUi(d, () => d.Text));
			d.BeginInvoke(new Action(() => Find<Button>(d, "mOk").PerformClick()));
			Assert.True(run.Wait(20000));
			// Three days left is inside the window, but today was already recorded, so again no
			// dialog is shown.
			Assert.True(Warn(lc, 3, LicenseType.Evaluation).Wait(5000));
		}

		[Fact]
		public void TheExpiredNoticeTitlesTheKindOfKey()
		{
			var run = RunSta(() =>
			{
				using (SubscriptionExpiringDialog e = new SubscriptionExpiringDialog { Message = "expired" })
				{
					e.InitLocalizedStrings();
					// With false the title names an evaluation key, giving "Evaluation Expired".
					e.SetExpiredStrings(false);
					return e.Run(null) == DialogResult.OK && !e.BuyNowClicked;
				}
			});
			SubscriptionExpiringDialog d = WaitForForm<SubscriptionExpiringDialog>(run);
			Assert.Equal("Evaluation Expired", OnUi(d, () => d.Text));
			Assert.Equal("expired", OnUi(d, () => Find<Label>(d, "mMessage").Text));
			d.BeginInvoke(new Action(() => Find<Button>(d, "mOk").PerformClick()));
			Assert.True(run.Result);
		}
	}
}
