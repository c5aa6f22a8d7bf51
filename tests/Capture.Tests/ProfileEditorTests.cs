/*
 * Drives the Profiles pane, the profile box on the main tool strip and File ▸ New from profile on
 * the running program, then checks the .capro XML that they write. Each test instance gets its own
 * profiles folder under the system temp path. Start points
 * CaptureProfileInterchange.ProfilesFolder at that folder once the main window shows, and Dispose
 * deletes the folder and clears XDG_DATA_HOME. Some tests set XDG_DATA_HOME so that a deleted
 * profile lands in a Trash folder inside the profiles folder. Tools that open a dialog are posted
 * with BeginInvoke and awaited with Returned, and everything else runs inside OnUi on the window's
 * thread. Helpers find tab pages by caption, tool strip items by the command type in their Tag,
 * and drop-down entries after their list has been opened once.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CaptureProfileEditorKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// R1, R2 and File ▸ New from profile (M3): the profile editor pane, the tool strip's current
	/// profile and the new document, driven on the shown main window.
	/// </summary>
	public class ProfileEditorTests : IClassFixture<StandInServer>, IDisposable
	{
		private readonly string mFolder;

		public ProfileEditorTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			UiTestHelper.UseTempCommonFolder();
			// A new Guid per test instance keeps tests from sharing profiles. Dispose checks that
			// the folder exists because a test may never create it.
			mFolder = Path.Combine(Path.GetTempPath(), "capture-profiles-" + Guid.NewGuid().ToString("N"));
		}

		/// <summary>
		/// The profiles go, so that a current profile chosen here is gone for the next test.
		/// </summary>
		public void Dispose()
		{
			// Setting the variable to null removes it from the process environment, so the next
			// test sees it unset.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
			if (Directory.Exists(mFolder))
				Directory.Delete(mFolder, true);
		}

		#region Helpers
		/// <summary>
		/// Starts the program (MainWindowTests.Start), its profiles in a folder of this test.
		/// </summary>
		private CaptureMdiEditor Start(out Task<int> main)
		{
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			// Set once the main window is up, before any step of the test reads or writes a
			// profile.
			CaptureProfileInterchange.ProfilesFolder = mFolder;
			return editor;
		}

		/// <summary>
		/// View ▸ Profiles Editor on the main window; the editor of the pane it shows.
		/// </summary>
		private static ProfileEditor OpenPane(CaptureMdiEditor editor)
		{
			MainWindowTests.Click(editor, "&View", "Profiles Editor");
			// The pane's view is read on the window's thread and passed back through OnUi.
			return UiTestHelper.OnUi(editor, () => (ProfileEditor)editor.PaneDock.FindPane("ProfileEditor").View);
		}

		private static Dialog Page(ProfileEditor pe, string tab)
		{
			// Each tab page holds its Dialog as its first control. First throws if no tab has that
			// caption.
			return (Dialog)pe.PropertiesDialog.TabSheet.TabPages.Cast<TabPage>().First(t => t.Text == tab).Controls[0];
		}

		private static void Choose(ComboBox combo, string value)
		{
			// The items are DialogItems, and the match is on their Value, not on the text shown.
			combo.SelectedItem = combo.Items.Cast<DialogItem>().First(i => (string)i.Value == value);
		}

		private static XmlElement Root(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			return doc.DocumentElement;
		}

		/// <summary>
		/// The item of the pane's tool strip that sends a command of type T.
		/// </summary>
		private static ToolStripItem Tool<T>(ProfileEditor pe) where T : Command
		{
			ToolStrip strip = pe.Controls.OfType<ToolStrip>().First();
			Command.UpdateItems(strip.Items);
			// The tool is found by the Command object in its Tag, after the update pass has
			// refreshed the strip.
			return strip.Items.Cast<ToolStripItem>().First(i => i.Tag is T);
		}

		/// <summary>
		/// Opens and closes the list of a drop-down tool; its entries.
		/// </summary>
		private static ToolStripItem[] Entries(ToolStripItem tool)
		{
			ToolStripDropDownButton button = (ToolStripDropDownButton)tool;
			// The list is opened and closed again, so no drop-down stays on screen while its
			// entries are read.
			button.ShowDropDown();
			button.HideDropDown();
			return button.DropDownItems.Cast<ToolStripItem>().ToArray();
		}

		/// <summary>
		/// Clicks the entry of that text in the list of a drop-down tool.
		/// </summary>
		private static void Pick(ToolStripItem tool, string text)
		{
			Entries(tool).First(i => i.Text == text).PerformClick();
		}

		/// <summary>
		/// Clicks the pane's New Profile (or copy) tool and enters the name in NewProfileDialog.
		/// </summary>
		private static void NewProfile<T>(CaptureMdiEditor editor, ProfileEditor pe, string name, string folder = null) where T : Command
		{
			// The tool opens NewProfileDialog modally, so the click is posted and the dialog is
			// filled in from the test thread.
			IAsyncResult click = editor.BeginInvoke(new Action(() => Tool<T>(pe).PerformClick()));
			NewProfileDialog dialog = UiTestHelper.WaitForForm<NewProfileDialog>();
			UiTestHelper.OnUi(dialog, () =>
			{
				UiTestHelper.Find<TextBox>(dialog, "mName").Text = name;
				// The folder box is filled only when a folder is given; otherwise the dialog keeps
				// its own.
				if (folder != null)
					UiTestHelper.Find<TextBox>(dialog, "mFolder").Text = folder;
				UiTestHelper.Find<Button>(dialog, "mOK").PerformClick();
			});
			MainWindowTests.Returned(click);
		}
		#endregion

		[Fact]
		public void ThePaneEditsTheFormatOfTheUserProfileAndSavesIt()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			ProfileEditor pe = OpenPane(editor);
			string user = Path.Combine(mFolder, "Default.capro");
			using (MessageSink sink = new MessageSink())
			{
				UiTestHelper.OnUi(editor, () =>
				{
					// With no profile chosen yet, the pane opens Default.capro in this test's
					// folder.
					Assert.Equal(user, pe.CurrentUrl.ToFileSystemPath());
					Assert.Equal("Basic Image Edge Effects Shapes Drawing Shadow Format Flare Print Variables Conditions Conditional Expression",
						string.Join(" ", pe.PropertiesDialog.TabSheet.TabPages.Cast<TabPage>().Select(t => t.Text)));
					Pane pane = editor.PaneDock.FindPane("ProfileEditor");
					Assert.Equal("Profiles", pane.Title);
					Dialog format = Page(pe, "Format");
					pe.PropertiesDialog.TabSheet.SelectedTab = (TabPage)format.Parent;
					Choose(UiTestHelper.Find<ComboBox>(format, "sync_attribute_ExportFormat"), "jpg");
					Choose(UiTestHelper.Find<ComboBox>(format, "sync_attribute_JPEGQuality"), "80");
					UiTestHelper.Find<CheckBox>(format, "sync_attribute_EnableGrayScaleFormat").Checked = true;
					UiTestHelper.Find<ComboBox>(format, "sync_attribute_DPI").Text = "300";
					// Any change adds '*' to the pane title, and Save takes it away again.
					Assert.Equal("Profiles*", pane.Title);
					MainWindowTests.Item(editor, "&File", "Save").PerformClick();
					Assert.Equal("Profiles", pane.Title);
				});
			}
			// The values are stored as attributes of the root element, and the checkbox as "True".
			XmlElement root = Root(user);
			Assert.Equal("jpg", root.GetAttribute("ExportFormat"));
			Assert.Equal("80", root.GetAttribute("JPEGQuality"));
			Assert.Equal("True", root.GetAttribute("EnableGrayScaleFormat"));
			Assert.Equal("300", root.GetAttribute("DPI"));
			// ProfileFile reads the same value back through its own property.
			ProfileFile file = new ProfileFile();
			file.Load(new Url(user));
			Assert.Equal("jpg", file.ExportFormat);
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void NewCopyRenameSwitchAndDeleteProfiles()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			ProfileEditor pe = OpenPane(editor);
			string user = Path.Combine(mFolder, "Default.capro");
			// The trash goes under XDG_DATA_HOME, which is the profiles folder here, so a deleted
			// profile turns up in Trash/files inside it.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", mFolder);
			// Save questions get No, and every other question, such as the delete confirmation,
			// gets Yes.
			using (MessageSink sink = new MessageSink { Answer = m => m.StartsWith("Do you want to save") ? DialogResult.No : DialogResult.Yes })
			{
				NewProfile<FileNewProfileCommand>(editor, pe, "Web");
				string web = Path.Combine(mFolder, "Web.capro");
				UiTestHelper.OnUi(editor, () =>
				{
					Assert.Equal(web, pe.CurrentUrl.ToFileSystemPath());
					// gif is chosen in Web and not saved.
					Choose(UiTestHelper.Find<ComboBox>(Page(pe, "Format"), "sync_attribute_ExportFormat"), "gif");
				});
				string team = Path.Combine(mFolder, "team");
				// The copy takes Web's unsaved gif setting into Copy.capro in the team subfolder,
				// while Web.capro on disk keeps no ExportFormat. The one message so far is a
				// question answered No.
				NewProfile<FileNewFromExistingProfileCommand>(editor, pe, "Copy", team);
				string copy = Path.Combine(team, "Copy.capro");
				Assert.Equal("gif", Root(copy).GetAttribute("ExportFormat"));
				Assert.Equal("", Root(web).GetAttribute("ExportFormat"));
				Assert.Equal(1, sink.Messages.Length);

				UiTestHelper.OnUi(editor, () =>
				{
					// The open-profile tool shows the file name of the current profile.
					Assert.Equal("Copy.capro", Tool<FileOpenProfileCommand>(pe).Text);
					// Setting the Title to Print and saving renames the file: Copy.capro is gone
					// and Print.capro keeps the gif format.
					UiTestHelper.Find<TextBox>(Page(pe, "Basic"), "sync_attribute_Title").Text = "Print";
					MainWindowTests.Item(editor, "&File", "Save").PerformClick();
				});
				string print = Path.Combine(team, "Print.capro");
				Assert.False(File.Exists(copy));
				Assert.Equal("gif", Root(print).GetAttribute("ExportFormat"));

				UiTestHelper.OnUi(editor, () =>
				{
					// Print.capro from the team subfolder is listed beside the two profiles in the
					// profiles folder. The entries are sorted before the comparison.
					Assert.Equal(new[] { "Default.capro", "Print.capro", "Web.capro" }, Entries(Tool<FileOpenProfileCommand>(pe)).Select(i => i.Text).OrderBy(t => t));
					// Picking the profile that is already open keeps the unsaved png change, as
					// the '*' shows. Picking Web asks to save Print, and the No answer drops the
					// change, so Web opens unmodified.
					Choose(UiTestHelper.Find<ComboBox>(Page(pe, "Format"), "sync_attribute_ExportFormat"), "png");
					Pick(Tool<FileOpenProfileCommand>(pe), "Print.capro");
					Assert.Equal("Profiles*", editor.PaneDock.FindPane("ProfileEditor").Title);
					Pick(Tool<FileOpenProfileCommand>(pe), "Web.capro");
					Assert.Equal(web, pe.CurrentUrl.ToFileSystemPath());
					Assert.Equal("Profiles", editor.PaneDock.FindPane("ProfileEditor").Title);
				});
				Assert.StartsWith("Do you want to save the changes to Print.capro", sink.Messages[1]);
				Assert.Equal(2, sink.Messages.Length);

				UiTestHelper.OnUi(editor, () =>
				{
					// Delete sends the open Web profile to the trash after the Yes answer and
					// falls back to Default.capro, where the delete tool is disabled.
					Tool<FileDeleteProfileCommand>(pe).PerformClick();
					Assert.Equal(user, pe.CurrentUrl.ToFileSystemPath());
					Assert.False(Tool<FileDeleteProfileCommand>(pe).Enabled);
				});
				// The confirmation names the full path of the file that is deleted.
				Assert.Equal("Are you sure you want to send " + web + " to the Recycle Bin?", sink.Messages[2]);
				Assert.False(File.Exists(web));
				Assert.True(File.Exists(Path.Combine(mFolder, "Trash/files/Web.capro")));
			}
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void TheToolStripKeepsTheChosenProfileAcrossARestartAndListsWhatTheEditorLists()
		{
			// Two profiles are written and A is made current before the first start.
			Directory.CreateDirectory(mFolder);
			File.WriteAllText(Path.Combine(mFolder, "A.capro"), "<CaptureProfile/>");
			File.WriteAllText(Path.Combine(mFolder, "B.capro"), "<CaptureProfile ExportFormat=\"bmp\"/>");
			CaptureProfileInterchange.SetCurrentProfileUrl(new Url(Path.Combine(mFolder, "A.capro")));
			// Run 0 picks B in the box on the main tool strip. Run 1 restarts and expects B to be
			// still current, the pane to open B, and the pane to list the same names as the box.
			for (int run = 0; run < 2; run++)
			{
				Task<int> main;
				CaptureMdiEditor editor = Start(out main);
				UiTestHelper.OnUi(editor, () =>
				{
					ToolStripItem box = editor.ToolStripPanel.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Tag is FileSelectProfileCommand);
					if (run == 0)
					{
						// The tool strip holding the box ends within the width of the panel.
						Assert.InRange(box.Owner.Right, 0, editor.ToolStripPanel.Width);
						Assert.Equal(new[] { "A.capro", "B.capro" }, Entries(box).Select(i => i.Text).OrderBy(t => t));
						Pick(box, "B.capro");
					}
					// The update pass refreshes the box text from the current profile before it is
					// read.
					Command.UpdateItems(box.Owner.Items);
					Assert.Equal("B.capro", box.Text);
					Assert.Equal(Path.Combine(mFolder, "B.capro"), CaptureProfileInterchange.GetCurrentProfileUrl().ToFileSystemPath());
					if (run == 1)
					{
						ProfileEditor pe = OpenPane(editor);
						Assert.Equal(Path.Combine(mFolder, "B.capro"), pe.CurrentUrl.ToFileSystemPath());
						// The pane's list, unsorted, must equal the box's list after sorting, so
						// the pane lists its entries in name order.
						Assert.Equal(Entries(Tool<FileOpenProfileCommand>(pe)).Select(i => i.Text),
							Entries(box).Select(i => i.Text).OrderBy(t => t));
					}
				});
				MainWindowTests.Exit(main);
			}
		}

		[Fact]
		public void NewFromProfileNamesTheDocumentAfterTheProfilesFormat()
		{
			Directory.CreateDirectory(mFolder);
			// B holds the bmp format and one Rectangle child.
			File.WriteAllText(Path.Combine(mFolder, "B.capro"), "<CaptureProfile ExportFormat=\"bmp\"><Rectangle x=\"1\"/></CaptureProfile>");
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			IAsyncResult click = MainWindowTests.ClickLater(editor, "&File", "New...");
			NewFromProfileDialog dialog = UiTestHelper.WaitForForm<NewFromProfileDialog>();
			UiTestHelper.OnUi(dialog, () =>
			{
				ListBox list = UiTestHelper.Find<ListBox>(dialog, "mProfiles");
				// The dialog lists profile names without the .capro extension and preselects
				// Default. Index 0 is B.
				Assert.Equal(new[] { "B", "Default" }, list.Items.Cast<DialogItem>().Select(i => i.Text));
				Assert.Equal("Default", ((DialogItem)list.SelectedItem).Text);
				list.SelectedIndex = 0;
				UiTestHelper.Find<Button>(dialog, "mOK").PerformClick();
			});
			MainWindowTests.Returned(click);
			UiTestHelper.OnUi(editor, () =>
			{
				CaptureEditor capture = (CaptureEditor)editor.ActiveEditor;
				// The new document takes its extension from B's bmp format.
				Assert.Equal("untitled:Untitled1.bmp", capture.CurrentUrl.ToString());
				// The profile's attributes and children are copied into
				// fileProperties/ImageOverlay of the new document, along with a Profile attribute
				// that ends in the profile's file name.
				XmlElement overlay = (XmlElement)capture.Document.SelectSingleNode("fileProperties/ImageOverlay");
				Assert.Equal("bmp", overlay.GetAttribute("ExportFormat"));
				Assert.EndsWith("B.capro", overlay.GetAttribute("Profile"));
				Assert.Equal("Rectangle", overlay.FirstChild.Name);
			});
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void TheFormatPagesEnableTheirOptionsRefuseAZeroDpiAndKeepPrintUnderMedium()
		{
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			ProfileEditor pe = OpenPane(editor);
			string user = Path.Combine(mFolder, "Default.capro");
			using (MessageSink sink = new MessageSink())
			{
				UiTestHelper.OnUi(editor, () =>
				{
					Dialog format = Page(pe, "Format");
					pe.PropertiesDialog.TabSheet.SelectedTab = (TabPage)format.Parent;
					Func<string, bool> enabled = name => UiTestHelper.Find<Control>(format, "sync_attribute_" + name).Enabled;
					ComboBox kind = UiTestHelper.Find<ComboBox>(format, "sync_attribute_ExportFormat");
					Choose(kind, "gif");
					// The state of JPEGQuality, ColorDepth, EnableGrayScaleFormat and DPI follows
					// the format: gif enables only grayscale, jpg adds quality and DPI, and png
					// swaps quality for colour depth.
					Assert.Equal(new[] { false, false, true, false }, new[] { "JPEGQuality", "ColorDepth", "EnableGrayScaleFormat", "DPI" }.Select(enabled));
					Choose(kind, "jpg");
					Assert.Equal(new[] { true, false, true, true }, new[] { "JPEGQuality", "ColorDepth", "EnableGrayScaleFormat", "DPI" }.Select(enabled));
					Choose(kind, "png");
					Assert.Equal(new[] { false, true, true, true }, new[] { "JPEGQuality", "ColorDepth", "EnableGrayScaleFormat", "DPI" }.Select(enabled));

					// Save refuses a DPI of 0 with a message. Choosing the first tab afterwards
					// leaves the Format tab selected.
					UiTestHelper.Find<ComboBox>(format, "sync_attribute_DPI").Text = "0";
					MainWindowTests.Item(editor, "&File", "Save").PerformClick();
					pe.PropertiesDialog.TabSheet.SelectedIndex = 0;
					Assert.Same(format.Parent, pe.PropertiesDialog.TabSheet.SelectedTab);
					// A positive DPI of 96 is accepted.
					UiTestHelper.Find<ComboBox>(format, "sync_attribute_DPI").Text = "96";

					Dialog print = Page(pe, "Flare Print");
					pe.PropertiesDialog.TabSheet.SelectedTab = (TabPage)print.Parent;
					Assert.Same(print.Parent, pe.PropertiesDialog.TabSheet.SelectedTab);
					// The print page's ExportFormat stays disabled until EnableFormat is ticked.
					// The box of the same name on the Format page follows the tick.
					Assert.False(UiTestHelper.Find<Control>(print, "sync_attribute_ExportFormat").Enabled);
					UiTestHelper.Find<CheckBox>(print, "sync_medium_print_EnableFormat").Checked = true;
					Assert.True(UiTestHelper.Find<CheckBox>(format, "sync_medium_print_EnableFormat").Checked);
					// tif on the print medium enables ColorDepth on that page.
					Choose(UiTestHelper.Find<ComboBox>(print, "sync_attribute_ExportFormat"), "tif");
					Assert.True(UiTestHelper.Find<Control>(print, "sync_attribute_ColorDepth").Enabled);
					// as a click into the pane does, after the focus went to the refused DPI box
					editor.PaneDock.FindPane("ProfileEditor").BringPaneToFrontAndFocus();
					MainWindowTests.Item(editor, "&File", "Save").PerformClick();
				});
				// Exactly two messages come up during the block, and both are the DPI refusal.
				Assert.Equal(new[] { "DPI must be a positive value", "DPI must be a positive value" }, sink.Messages);
			}
			// The saved file has png with DPI 96 on the root element, and the print medium as a
			// medium/print child with tif and EnableFormat "True".
			XmlElement root = Root(user);
			Assert.Equal("png", root.GetAttribute("ExportFormat"));
			Assert.Equal("96", root.GetAttribute("DPI"));
			XmlElement medium = (XmlElement)root.SelectSingleNode("medium/print");
			Assert.Equal("tif", medium.GetAttribute("ExportFormat"));
			Assert.Equal("True", medium.GetAttribute("EnableFormat"));
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void ARenameSavesUnderTheNewNameAndDeleteTakesTheFileOpened()
		{
			Directory.CreateDirectory(mFolder);
			string web = Path.Combine(mFolder, "Web.capro");
			File.WriteAllText(web, "<CaptureProfile ExportFormat=\"gif\"/>");
			// XDG_DATA_HOME points at the profiles folder, so Web's deletion goes to a trash
			// inside it.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", mFolder);
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			// Save questions get Cancel, and every other question gets Yes.
			using (MessageSink sink = new MessageSink { Answer = m => m.StartsWith("Do you want") ? DialogResult.Cancel : DialogResult.Yes })
			{
				UiTestHelper.OnUi(editor, () =>
				{
					// A .capro opened from disk loads into the Profiles pane, not into a contained
					// editor.
					editor.OpenContainedEditor(new Url(web));
					Assert.Empty(editor.ContainedEditors);
					ProfileEditor pe = (ProfileEditor)editor.PaneDock.FindPane("ProfileEditor").View;
					Assert.Equal(web, pe.CurrentUrl.ToFileSystemPath());
					TextBox title = UiTestHelper.Find<TextBox>(Page(pe, "Basic"), "sync_attribute_Title");
					Assert.Equal("Web", title.Text);
					// The title is changed and set back, so the name is still Web and Save writes
					// Web.capro in place.
					title.Text = "We";
					title.Text = "Web";
					MainWindowTests.Item(editor, "&File", "Save").PerformClick();
					Assert.True(File.Exists(web));
					// The title Old is not saved. Opening Default asks to save Old.capro, and
					// Cancel keeps Web open with "Old" still in the box.
					title.Text = "Old";
					editor.OpenContainedEditor(new Url(Path.Combine(mFolder, "Default.capro")));
					Assert.Equal("Old", title.Text);
					// Delete takes Web.capro, the file that is open, not a file named after the
					// edited title, and the pane falls back to Default.capro.
					Tool<FileDeleteProfileCommand>(pe).PerformClick();
					Assert.Equal("Default.capro", pe.CurrentUrl.GetFileName());
				});
				Assert.Equal(new[] { "Do you want to save the changes to Old.capro?", "Are you sure you want to send " + web + " to the Recycle Bin?" }, sink.Messages);
			}
			Assert.False(File.Exists(web));
			// No Old.capro was ever written.
			Assert.False(File.Exists(Path.Combine(mFolder, "Old.capro")));
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void TheShapesPageShowsTheProfilesShapesAndSavesOneAdded()
		{
			Directory.CreateDirectory(mFolder);
			string web = Path.Combine(mFolder, "Web.capro");
			File.WriteAllText(web, "<CaptureProfile><Oval x=\"5\"/></CaptureProfile>");
			Task<int> main;
			CaptureMdiEditor editor = Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				editor.OpenContainedEditor(new Url(web));
				Pane pane = editor.PaneDock.FindPane("ProfileEditor");
				ProfileEditor pe = (ProfileEditor)pane.View;
				Dialog page = Page(pe, "Shapes");
				pe.PropertiesDialog.TabSheet.SelectedTab = (TabPage)page.Parent;
				// The Shapes page hosts, inside its mPanel control, a capture editor that lists
				// the profile's shapes.
				ProfileShapesCaptureEditor shapes = page.Controls["mPanel"].Controls.OfType<ProfileShapesCaptureEditor>().First();
				Assert.Equal(new[] { "Oval" }, shapes.CaptureEditorPaneView.Shapes.Select(x => x.XmlSource.Name));
				// The first tool of that editor's strip adds a Rectangle after the Oval and marks
				// the pane as modified.
				shapes.Controls.OfType<ToolStrip>().First().Items[0].PerformClick();
				Assert.Equal(new[] { "Oval", "Rectangle" }, shapes.CaptureEditorPaneView.Shapes.Select(x => x.XmlSource.Name));
				Assert.Equal("Profiles*", pane.Title);
				pane.BringPaneToFrontAndFocus();
				MainWindowTests.Item(editor, "&File", "Save").PerformClick();

				// Switching to Default.capro, which has no shapes, empties the list on the Shapes
				// page.
				pe.PropertiesDialog.TabSheet.SelectedIndex = 0;
				Pick(Tool<FileOpenProfileCommand>(pe), "Default.capro");
				pe.PropertiesDialog.TabSheet.SelectedTab = (TabPage)page.Parent;
				Assert.Empty(shapes.CaptureEditorPaneView.Shapes);
			});
			// Web.capro was saved with Oval and then Rectangle as the root's children.
			Assert.Equal(new[] { "Oval", "Rectangle" }, Root(web).ChildNodes.Cast<XmlNode>().Select(n => n.Name));
			MainWindowTests.Exit(main);
		}
	}
}
