/*
 * Starts the real program through Program.Main on an STA thread, takes the trial in the licence
 * wizard, and then drives the shown main window through its menus, tool strips and panes. Start
 * returns the main window's editor once that window is visible and lives on the other thread. Each
 * test ends with Exit, which clicks File ▸ Exit and expects the program to end with 0. Item runs
 * Command.UpdateItems on a menu before it looks up an entry, so that Enabled and Checked show the
 * current state. ClickLater and Returned split a click that opens a modal dialog: the click is
 * posted to the window's thread, the test answers the dialog, and then the test waits for the
 * click to return.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CaptureProfileEditorKit;
using TELTATRO.CoreKit;
using TELTATRO.GradientEditorKit;
using TELTATRO.LicensingKit;
using TELTATRO.RibbonKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// P1 and M1–M5: the program started as Main starts it, behind the licence check (the wizard's
	/// trial), driven on its shown main window.
	/// </summary>
	public class MainWindowTests : IClassFixture<StandInServer>
	{
		public MainWindowTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			UiTestHelper.UseTempCommonFolder();
		}

		#region Helpers
		/// <summary>
		/// Starts the program and takes the trial in the wizard; the main window's editor once it shows.
		/// </summary>
		internal static CaptureMdiEditor Start(out Task<int> main)
		{
			// The task gives back Main's exit code once the program ends.
			main = UiTestHelper.RunSta(() => Program.Main(new string[0]));
			EnterLicenseWizardDialog wizard = UiTestHelper.WaitForForm<EnterLicenseWizardDialog>();
			// Until the wizard's window is fully made, Mono runs an Invoke on the calling thread.
			UiTestHelper.WaitUntil(() => wizard.InvokeRequired);
			// Try followed by Finish takes the trial in the wizard, after which Main goes on to
			// the main window.
			LicenseStartTests.Click(wizard, "mTry");
			LicenseStartTests.Click(wizard, "mFinish");
			CaptureMdiEditor editor = null;
			// Polls until the editor is the primary editor, its host form is visible and
			// InvokeRequired shows its handle lives on Main's thread. The assignment inside the
			// lambda hands the found editor out.
			Assert.True(UiTestHelper.WaitUntil(() => (editor = TELTATRO.AppKit.Application.Shared.PrimaryEditor as CaptureMdiEditor) != null
				&& editor.HostForm != null && editor.HostForm.Visible && editor.InvokeRequired), "the main window did not show");
			return editor;
		}

		/// <summary>
		/// File ▸ Exit on the shown main window, which ends the program with 0; without a sink of the
		/// test's, documents never saved are dropped (No to their save questions).
		/// </summary>
		internal static void Exit(Task<int> main)
		{
			CaptureMdiEditor editor = null;
			Assert.True(UiTestHelper.WaitUntil(() => (editor = TELTATRO.AppKit.Application.Shared.PrimaryEditor as CaptureMdiEditor) != null
				&& editor.HostForm != null && editor.HostForm.Visible));
			// Without a sink of the test's own, the using makes one that answers No, so unsaved
			// documents are dropped and Exit does not wait on a question. Otherwise the using gets
			// null, which C# allows and which disposes nothing, and the test's own answers stay in
			// force.
			using (UserAssistent.Sink == null ? new MessageSink { Answer = m => DialogResult.No } : null)
				Click(editor, "&File", "Exit");
			// 0 marks a normal end, unlike the 1 of a failed licence start.
			Assert.Equal(0, UiTestHelper.Done(main));
		}

		/// <summary>
		/// The item of that title (without '&amp;') in the menu, after the menu's update pass.
		/// </summary>
		internal static ToolStripMenuItem Item(MdiEditor e, string menu, string title)
		{
			// The top-level menu is matched on its exact text, so callers pass it with its '&', as
			// in "&File".
			ToolStripMenuItem top = e.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == menu);
			Command.UpdateItems(top.DropDownItems);
			// Titles are compared with every '&' removed, so "Exit" also matches a title written
			// as "E&xit".
			return top.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == title);
		}

		internal static void Click(MdiEditor e, string menu, string title)
		{
			// OnUi runs the click on the window's thread and waits for it, so it suits commands
			// that return without a modal dialog.
			UiTestHelper.OnUi(e, () => Item(e, menu, title).PerformClick());
		}

		/// <summary>
		/// Clicks the menu item later on the window's thread, for a command that shows a modal dialog.
		/// </summary>
		internal static IAsyncResult ClickLater(MdiEditor e, string menu, string title)
		{
			// BeginInvoke returns at once, which leaves the test thread free to find and answer
			// the dialog that the command opens.
			return e.BeginInvoke(new Action(() => Item(e, menu, title).PerformClick()));
		}

		/// <summary>
		/// Waits until a click given to ClickLater has returned (its modal dialog has closed and
		/// its loop has ended), so that what follows runs in the window's own loop.
		/// </summary>
		internal static void Returned(IAsyncResult click)
		{
			// Waits at most twenty seconds before the test fails.
			Assert.True(click.AsyncWaitHandle.WaitOne(20000), "the dialog's command did not return");
		}
		#endregion

		[Fact]
		public void StartOpensTheMainWindowAndFileExitEndsIt()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				// The menu texts are compared with their '&' marks, joined by spaces.
				Assert.Equal("&File &Edit &View &Capture &Insert O&bject &Tools &Window &Help",
					string.Join(" ", editor.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text)));
				Assert.Equal(3, editor.ToolStripPanel.Controls.Count);
				Assert.True(editor.NotifyIcon.Visible);
				ToolStripItemCollection tray = editor.NotifyIcon.ContextMenuStrip.Items;
				Assert.Equal("&Restore Window", tray[0].Text);
				Assert.Equal("Exit", tray[tray.Count - 1].Text);
				Assert.NotNull(editor.PaneDock.FindPane("PaletteViewer"));
			});
			Exit(main);
		}

		[Fact]
		public void CommandsRunTheirHandlersOrShowDisabled()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				Assert.True(Item(editor, "&File", "New...").Enabled);
				Assert.False(Item(editor, "&File", "Recapture").Enabled);
				Assert.Equal(3, Item(editor, "&View", "Grid").DropDownItems.Count);
				ToolStripMenuItem delayed = Item(editor, "&Capture", "Delayed Capture");
				// Delayed Capture is clicked twice so that its setting ends as it began. The check
				// in between reads the item again after a fresh update pass.
				bool was = delayed.Checked;
				delayed.PerformClick();
				Assert.NotEqual(was, Item(editor, "&Capture", "Delayed Capture").Checked);
				delayed.PerformClick();
				ToolStripItemCollection tray = editor.NotifyIcon.ContextMenuStrip.Items;
				// The tray menu gets the same update pass as the main menus before its states are
				// read: Full Screen is enabled there and Region is not.
				Command.UpdateItems(tray);
				Assert.True(tray.Cast<ToolStripItem>().First(i => i.Text == "&Full Screen").Enabled);
				Assert.False(tray.Cast<ToolStripItem>().First(i => i.Text == "&Region").Enabled);
			});
			Exit(main);
		}

		[Fact]
		public void OpenRoutesImagesXpsHdPhotoAndAPastedImage()
		{
			string folder = UiTestHelper.UseTempCommonFolder();
			// Two real PNG files, an XPS archive with a single entry and a 16-byte .hdp file are
			// written to the common folder for Open.
			foreach (string name in new[] { "a.png", "b.png" })
				using (Bitmap b = new Bitmap(40, 30))
					b.Save(Path.Combine(folder, name), ImageFormat.Png);
			using (ZipArchive xps = ZipFile.Open(Path.Combine(folder, "c.xps"), ZipArchiveMode.Create))
				xps.CreateEntry("Documents/1/FixedDoc.fdoc");
			File.WriteAllBytes(Path.Combine(folder, "d.hdp"), new byte[16]);
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			using (MessageSink sink = new MessageSink { Answer = m => DialogResult.No })
			{
				UiTestHelper.OnUi(editor, () =>
				{
					foreach (string name in new[] { "a.png", "b.png", "c.xps", "d.hdp" })
						editor.OpenContainedEditor(new Url(Path.Combine(folder, name)));
					// Only the two PNG files become capture editors. The XPS and .hdp files each
					// raise one message instead, which the sink answers with No.
					Assert.Equal(2, editor.ContainedEditors.Count(e => e is CaptureEditor));
					Pasteboard.Shared.SetData("image", new Bitmap(20, 10));
					Item(editor, "&Edit", "Paste").PerformClick();
					// Three editors after the paste means the XPS and .hdp files added no editor
					// of their own.
					Assert.Equal(3, editor.ContainedEditors.Count);
					Assert.Equal("untitled:Untitled1.jpg", editor.ActiveEditor.CurrentUrl.ToString());
				});
				// The messages come in the order the files were opened: the XPS message first,
				// then the .hdp one.
				Assert.Contains("Windows default program", sink.Messages[0]);
				Assert.Contains(".NET Framework 3.0", sink.Messages[1]);
				Assert.Equal(2, sink.Messages.Length);
			}
			Exit(main);
		}

		[Fact]
		public void NewPaletteAndNewProfileReachTheirPanes()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				// TryInvoke sends the command straight through the router and reports whether a
				// handler took it, without any menu.
				Assert.True(CommandRouter.TryInvoke(editor, editor, new FileNewPaletteCommand()));
				Assert.True(editor.PaneDock.FindPane("PaletteViewer").View is PaletteViewer);
			});
			// New Profile shows a modal dialog, so it is posted with BeginInvoke, the dialog is
			// cancelled from the test thread, and Returned waits for the command to finish.
			IAsyncResult click = editor.BeginInvoke(new Action(() => CommandRouter.TryInvoke(editor, editor, new FileNewProfileCommand())));
			NewProfileDialog dialog = UiTestHelper.WaitForForm<NewProfileDialog>();
			UiTestHelper.OnUi(dialog, () => UiTestHelper.Find<Button>(dialog, "mCancel").PerformClick());
			Returned(click);
			// The Profiles pane is shown with its ProfileEditor even though the dialog was
			// cancelled.
			UiTestHelper.OnUi(editor, () => Assert.True(editor.PaneDock.FindPane("ProfileEditor").View is ProfileEditor));
			Exit(main);
		}

		[Fact]
		public void OptionsKeepTheCaptureSettingsAfterARestart()
		{
			bool value = false;
			// Two runs of the program: the first flips the Delayed Capture box and confirms with
			// OK, and the second restarts and expects the flipped value. The value must therefore
			// be stored between the two processes of Main.
			for (int run = 0; run < 2; run++)
			{
				Task<int> main;
				CaptureMdiEditor editor = Start(out main);
				IAsyncResult click = ClickLater(editor, "&Tools", "Options...");
				PropertiesDialog options = null;
				// ClickLater gives no handle to the dialog, so Options is found among the open
				// forms by its type, its visibility and its caption.
				Assert.True(UiTestHelper.WaitUntil(() => (options = UiTestHelper.OpenForms().OfType<PropertiesDialog>().FirstOrDefault(f => f.Visible && f.Text == "Options")) != null));
				UiTestHelper.OnUi(options, () =>
				{
					Assert.Equal("Capture", options.Controls.Find("Capture", true).First().Text);
					CheckBox delayed = UiTestHelper.Find<CheckBox>(options, "sync_rootregistry_Capture_DelayedCapture");
					if (run == 0)
						value = delayed.Checked = !delayed.Checked;
					else
						Assert.Equal(value, delayed.Checked);
					options.OKButton.PerformClick();
				});
				Returned(click);
				// Each run ends the program, so that the next Start begins a fresh Main.
				Exit(main);
			}
		}

		[Fact]
		public void TheRibbonViewModelTakesItsEntriesFromTheCommands()
		{
			ControlData data = CaptureViewModel.NewFromProfile;
			Assert.IsType<FileNewCommand>(data.Command);
			Assert.Equal("New from Profile", data.ToolTipTitle);
			// A second read of NewFromProfile returns the same object, not a new entry.
			Assert.Same(data, CaptureViewModel.NewFromProfile);
			// The profiles gallery holds exactly one category.
			Assert.Single(((GalleryData<DialogItem>)CaptureViewModel.ProfilesGallery).CategoryDataCollection);
		}
	}
}
