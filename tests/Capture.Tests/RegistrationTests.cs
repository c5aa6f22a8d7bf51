/*
 * Drives the registration reminder and wizard of a LicenseController and checks what reaches the
 * StandInServer fixture. StartRegistration runs on an STA thread through RunSta. Each test waits
 * for the dialog it opens and clicks by posting to that dialog's thread. Dispose deletes the
 * registry roots after each test so stored dates and names don't carry over.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.LicensingKit;
using Xunit;
using static TELTATRO.Capture.Tests.LicensingSessionTests;
using static TELTATRO.Capture.Tests.UiTestHelper;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// L5 registration wizard and the weekly reminder, against the stand-in server (which refuses).
	/// </summary>
	public class RegistrationTests : IClassFixture<StandInServer>, IDisposable
	{
		private readonly StandInServer mServer;

		public RegistrationTests(StandInServer server)
		{
			mServer = server;
		}

		public void Dispose()
		{
			DeleteRegistryRoots();
		}

		/// <summary>
		/// Runs StartRegistration as the program does; the reminder that shows gets a click on button.
		/// </summary>
		private static System.Threading.Tasks.Task<bool> Remind(LicenseController lc, string button)
		{
			var run = RunSta(() => { lc.StartRegistration(null); return true; });
			RegistrationReminderDialog d = WaitForForm<RegistrationReminderDialog>(run);
			// BeginInvoke posts the click to the dialog's own thread.
			d.BeginInvoke(new Action(() => Find<Button>(d, button).PerformClick()));
			return run;
		}

		[Fact]
		public void ReminderRegisterRunsTheWizardToTheServersRefusal()
		{
			using (MessageSink sink = new MessageSink())
			{
				LicenseController lc = NewController(mServer, PerpetualKey);
				// Taking the count first lets the assertion below see only the call this test
				// causes.
				int before = Calls(mServer, "RegisterUser");
				var run = Remind(lc, "mRegister");
				RegisterUserWizardDialog w = WaitForForm<RegisterUserWizardDialog>(run);
				OnUi(w, () => w.NextButton.PerformClick());
				OnUi(w, () =>
				{
					Find<TextBox>(w, "sync_FirstName").Text = "Ida";
					Find<TextBox>(w, "sync_LastName").Text = "Tester";
					Find<TextBox>(w, "sync_EmailAddress").Text = "ida@example.org";
				});
				OnUi(w, () => w.NextButton.PerformClick());
				Assert.Equal(1, CallsSince(mServer, "RegisterUser licenseKey=" + PerpetualKey, before, 1));
				// The refusal arrives as the first message box and leaves the wizard on its
				// Register page.
				Assert.StartsWith("There was an error connecting to the registration server.", sink.WaitFor(1).Single());
				Assert.Equal("Register", OnUi(w, () => w.CurrentPageName));
				w.BeginInvoke(new Action(() => ((Button)w.CancelButton).PerformClick()));
				Assert.True(run.Wait(20000));
				Assert.StartsWith("Are you sure you want to cancel the product registration?", sink.Messages[1]);
				Assert.False(lc.IsRegistered);
				// Though the wizard was cancelled and nothing is registered, the entered first
				// name is still kept in the registry.
				Assert.Equal("Ida", lc.UserRegistrationRegistry.GetString("FirstName", ""));
			}
		}

		[Fact]
		public void TheReminderShowsAtMostOnceInSevenDaysUntilDontRemind()
		{
			LicenseController lc = NewController(mServer, PerpetualKey);
			Assert.True(Remind(lc, "mRemind").Wait(20000));
			// Right after a reminder, starting again must return within five seconds; a shown
			// reminder would hold the task open.
			Assert.True(RunSta(() => { lc.StartRegistration(null); return true; }).Wait(5000));
			// A check exactly seven days back brings the reminder again.
			lc.UserRegistrationRegistry.Set(lc.LastRegistrationCheck, DateTime.Now.Date.AddDays(-7));
			Assert.True(Remind(lc, "mDontRemind").Wait(20000));
			lc.UserRegistrationRegistry.Set(lc.LastRegistrationCheck, DateTime.Now.Date.AddDays(-8));
			// After Don't Remind, even an eight-day-old check shows nothing.
			Assert.True(RunSta(() => { lc.StartRegistration(null); return true; }).Wait(5000));
		}
	}
}
