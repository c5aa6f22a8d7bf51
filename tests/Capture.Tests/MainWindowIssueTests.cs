/*
 * Runs the program through Program.Main on its own STA thread and checks two behaviours. First, a
 * stored licence whose last run date or activation date lies in the future makes the start fail
 * with the clock message and leaves the stored activation code empty. Second, the main window asks
 * to save a pasted capture on Exit and Close, keeps it on Cancel, and opens Copy then Paste of an
 * image as a new untitled document. The constructor redirects settings and the common folder
 * before each test, and Dispose removes the licensing registry roots so that no stored licence
 * reaches the next test. Start, Exit and Item come from MainWindowTests through the static using.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CoreKit;
using TELTATRO.LicensingKit;
using Xunit;
using static TELTATRO.Capture.Tests.MainWindowTests;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// L1 clock set back at the start, and the main
	/// window's save question and pasteboard (M1, M2).
	/// </summary>
	public class MainWindowIssueTests : IClassFixture<StandInServer>, IDisposable
	{
		private readonly StandInServer mServer;

		public MainWindowIssueTests(StandInServer server)
		{
			mServer = server;
			// Settings and the common folder are redirected before anything starts the program, so
			// that each test reads and writes only where the fixture points.
			UiTestHelper.PointSettingsAt(server);
			UiTestHelper.UseTempCommonFolder();
		}

		public void Dispose()
		{
			// Clears the registry roots that the licensing code writes, so that a licence stored
			// by one test cannot let a later test skip the wizard.
			LicensingSessionTests.DeleteRegistryRoots();
		}

		/// <summary>
		/// A red png of 40 by 30 in the data folder.
		/// </summary>
		private static string RedImage()
		{
			// The copy-and-paste test later reads pixel (5, 5), which lies inside this 40 by 30
			// image.
			return UiTestHelper.SavePlainImage(Path.Combine(UiTestHelper.UseTempCommonFolder(), "red.png"), 40, 30, Color.Red);
		}

		[Fact]
		public void AClockSetBackShowsItsMessageAndTheStoredKeyFailsTheCheck()
		{
			GlobalVariables.ProgramTitle = "TorbeTra Capture V6";
			// The file name repeats the title set on the line above.
			Url file = new Url("common:TorbeTra Capture V6.mcdat");
			// Two passes, each with a fresh data file: the first puts the last run date three days
			// ahead, and the second puts the activation date three days ahead.
			foreach (bool lastRun in new[] { true, false })
			{
				// Deleting the file first stops the future last run date of the first pass from
				// staying in the file that the second pass writes.
				File.Delete(file.ToFileSystemPath());
				using (LicenseDataFile data = new LicenseDataFile(file))
				{
					data.LicenseKey = "I5SU2ABCDEFGHIJKLMNOPQRSTUVWXYZ012345678";
					data.ActivationCode = "code";
					if (lastRun)
						data.LastRunDate = DateTime.Now.Date.AddDays(3);
					else
						data.ActivationDate = DateTime.Now.Date.AddDays(3);
					data.Save();
				}
				using (MessageSink sink = new MessageSink())
				{
					// Main runs on its own STA thread while this thread waits for its windows and
					// drives them from outside.
					Task<int> main = UiTestHelper.RunSta(() => Program.Main(new string[0]));
					// The last run date set back leads on to the wizard (its Cancel asks again); the
					// activation date fails the start.
					if (lastRun)
						LicenseStartTests.Click(UiTestHelper.WaitForForm<EnterLicenseWizardDialog>(main), "mCancel");
					// Done waits for Main's result, and 1 marks the failed start in both passes,
					// unlike the 0 that File ▸ Exit gives.
					Assert.Equal(1, UiTestHelper.Done(main));
					// With the last run date set back, the wizard's Cancel shows a second message,
					// which makes two in all. A set-back activation date shows only the clock
					// message.
					Assert.Equal(lastRun ? 2 : 1, sink.Messages.Length);
					Assert.StartsWith("The system clock has changed since you last used this product.", sink.Messages[0]);
				}
				// The file is reopened after the run to show that the activation code was emptied,
				// so the key stored with it no longer passes the check.
				using (LicenseDataFile data = new LicenseDataFile(file))
					Assert.Equal("", data.ActivationCode);
			}
		}

		[Fact]
		public void ExitAndCloseAskToSaveANewCaptureAndCancelKeepsIt()
		{
			string path = RedImage();
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				editor.OpenContainedEditor(new Url(path));
				// The 20 by 10 bitmap on the shared pasteboard becomes, through Edit ▸ Paste, a
				// second document called Untitled1.jpg that has never been saved.
				Pasteboard.Shared.SetData("image", new Bitmap(20, 10));
				Item(editor, "&Edit", "Paste").PerformClick();
			});
			using (MessageSink sink = new MessageSink { Answer = m => DialogResult.Cancel })
			{
				UiTestHelper.OnUi(editor, () => Item(editor, "&File", "Exit").PerformClick());
				// Only the pasted document asks, because red.png came from disk and was not
				// changed.
				Assert.Equal(new[] { "Do you want to save the changes to Untitled1.jpg?" }, sink.Messages);
				// Cancel kept the window open, with both documents.
				UiTestHelper.OnUi(editor, () => Assert.True(editor.HostForm.Visible && editor.ContainedEditors.Count == 2));
				// With No as the answer, Close drops the active pasted document without saving it.
				sink.Answer = m => DialogResult.No;
				UiTestHelper.OnUi(editor, () => Item(editor, "&File", "Close").PerformClick());
				Assert.Equal(2, sink.Messages.Length);
				UiTestHelper.OnUi(editor, () => Assert.Equal("red.png", editor.ContainedEditors.Single().CurrentUrl.GetFileName()));
				// Exit now finds only the unchanged red.png, so no third question comes up and the
				// count stays at two.
				Exit(main);
				Assert.Equal(2, sink.Messages.Length);
			}
		}

		[Fact]
		public void ClosingAFocusedBatchJobKeepsTheWindowAndExitAsksForAChangedPane()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			using (MessageSink sink = new MessageSink { Answer = m => DialogResult.Cancel })
			{
				UiTestHelper.OnUi(editor, () =>
				{
					Item(editor, "&File", "New Batch Job...").PerformClick();
					Assert.True(UiTestHelper.Find<TextBox>(editor.ActiveEditor, "sync_attribute_Folder").Focus());
					Item(editor, "&File", "Close").PerformClick();
					Assert.Empty(editor.ContainedEditors);
					Item(editor, "&View", "Profiles Editor").PerformClick();
					UiTestHelper.Find<CheckBox>(editor.PaneDock.FindPane("ProfileEditor"), "sync_attribute_EnableGrayScaleFormat").Checked = true;
					Item(editor, "&File", "Exit").PerformClick();
					Assert.True(editor.HostForm.Visible);
				});
				Assert.Equal(new[] { "Do you want to save the changes to Default.capro?" }, sink.Messages);
			}
			Exit(main);
		}

		[Fact]
		public void CopyThenPasteOfACaptureOpensItAsANewDocument()
		{
			string path = RedImage();
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				CaptureEditor capture = (CaptureEditor)editor.OpenContainedEditor(new Url(path));
				ToolStripItemCollection strip = ((ToolStrip)editor.ToolStripPanel.Controls[0]).Items;
				Command.UpdateItems(strip);
				Assert.True(strip.Cast<ToolStripItem>().Single(i => i.Text == "Send to Clipboard").Enabled);
				Item(editor, "&Edit", "Copy").PerformClick();
				Item(editor, "&Edit", "Paste").PerformClick();
				CaptureEditor pasted = (CaptureEditor)editor.ActiveEditor;
				Assert.NotSame(capture, pasted);
				Assert.Equal("untitled:Untitled1.jpg", pasted.CurrentUrl.ToString());
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)pasted.Image).GetPixel(5, 5).ToArgb());
			});
			Exit(main);
		}
	}
}
