/*
 * Covers HtmlCaptureCompiler, which turns a png with an ImageOverlay into an HTML page with an
 * image map, plus a popup page and image for each Callout. It also covers the stylesheet and page
 * layout link dialogs and the View ▸ Grid menu. In the compiler tests, only shapes with a
 * hyperlink become map areas, and the shapes a Callout holds appear on its popup page rather than
 * on the main one. Each dialog runs on its own thread through RunSta with the test Provider and
 * Host. The test drives its controls on that thread with OnUi and checks the outcome after Run
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CaptureCompilerKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CommonDialogsKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// H1 the HTML capture compiler (003); D1, D2 the link dialogs and D3 the Grid menu (007).
	/// </summary>
	public class CompilerAndDialogTests : IClassFixture<StandInServer>
	{
		private readonly string mFolder;

		public CompilerAndDialogTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			mFolder = UiTestHelper.UseTempCommonFolder();
		}

		#region Helpers
		/// <summary>
		/// shot.png (200×100) with shot.png.props: Callout1 links and holds two shapes (one linked),
		/// a rectangle links to other.htm, an oval has no link.
		/// </summary>
		private Url MakeCapture()
		{
			string path = UiTestHelper.SavePlainImage(Path.Combine(mFolder, "shot.png"), 200, 100, Color.SkyBlue);
			// Callout1 sits at (10,3), 60×30, links to details.htm, and holds two rectangles, only
			// the first of which links. On the top level, one rectangle links to other.htm and the
			// oval has no link.
			File.WriteAllText(path + ".props", "<fileProperties><ImageOverlay>" +
				"<Callout name='Callout1' x='10' y='3' width='60' height='30' hyperlink='details.htm'>" +
				"<Rectangle x='10' y='10' width='80' height='40' hyperlink='http://example.invalid/x' hyperlinkTarget='_blank' hyperlinkTitle='Ext' />" +
				"<Rectangle x='20' y='55' width='60' height='20' /></Callout>" +
				"<Rectangle x='100' y='50' width='40' height='20' hyperlink='other.htm' hyperlinkTitle='Other' />" +
				"<Oval x='150' y='10' width='30' height='30' /></ImageOverlay></fileProperties>");
			return new Url(path);
		}

		private static ProfileFile Profile(string exportFormat)
		{
			// Each profile gets a random file name in the system temp folder, outside the test
			// folder.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".capro");
			File.WriteAllText(path, "<CaptureProfile ExportFormat='" + exportFormat + "' />");
			ProfileFile profile = new ProfileFile();
			profile.Load(new Url(path));
			return profile;
		}

		/// <summary>
		/// The areas of the page's image map as "href|target|title|coords".
		/// </summary>
		private static string[] Areas(string page)
		{
			XmlDocument doc = new XmlDocument();
			// The DOCTYPE line is cut so XmlDocument can load the rest of the page as XML.
			doc.LoadXml(File.ReadAllText(page).Replace("<!DOCTYPE html>", ""));
			return doc.GetElementsByTagName("area").Cast<XmlElement>()
				.Select(a => string.Join("|", a.GetAttribute("href"), a.GetAttribute("target"), a.GetAttribute("title"), a.GetAttribute("coords"))).ToArray();
		}

		/// <summary>
		/// A provider over a list of files that counts its Add... calls and adds the file it returns.
		/// </summary>
		private class Provider : IStylesheetProvider, IPageLayoutProvider
		{
			/// <summary>
			/// Both Collect methods list this same collection, so a file added through either
			/// dialog shows up in the next listing.
			/// </summary>
			public readonly UrlList Files = new UrlList();
			public Url NewFile;
			public int AddCalls;

			public void CollectNonTableStylesheets(UrlList list) { list.AddRange(Files); }
			public void CollectPageLayouts(UrlList list) { list.AddRange(Files); }
			public IUrl RunAddStylesheetDialog(IWin32Window owner) { return Add(); }
			public IUrl RunAddPageLayoutDialog(IWin32Window owner) { return Add(); }

			/// <summary>
			/// Each call appends NewFile and returns it, so one call adds exactly one file.
			/// </summary>
			private IUrl Add()
			{
				AddCalls++;
				Files.Add(NewFile);
				return NewFile;
			}
		}

		/// <summary>
		/// The dialogs' caller: records the files it is asked to open.
		/// </summary>
		private class Host : IWin32Window, IResponder
		{
			public readonly List<string> Opened = new List<string>();

			public IntPtr Handle { get { return IntPtr.Zero; } }

			/// <summary>
			/// Only FileOpenThisFileCommand is handled. Its argument's text is recorded, and any
			/// other command returns false.
			/// </summary>
			public bool OnCommand(CommandContext cc)
			{
				if (!(cc.Command is FileOpenThisFileCommand))
					return false;
				Opened.Add(cc.Argument.ToString());
				return true;
			}
		}

		private static void Select(DataGridView table, params int[] rows)
		{
			// Called with no rows, this just clears the selection.
			table.ClearSelection();
			foreach (int r in rows)
				table.Rows[r].Selected = true;
		}

		/// <summary>
		/// View ▸ Grid ▸ the item of that title, after the update passes.
		/// </summary>
		private static ToolStripMenuItem GridItem(CaptureMdiEditor e, string title)
		{
			ToolStripMenuItem grid = MainWindowTests.Item(e, "&View", "Grid");
			// The update pass sets the items' Enabled and Checked states for the current editor
			// before they are read.
			Command.UpdateItems(grid.DropDownItems);
			return grid.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == title);
		}
		#endregion

		[Fact]
		public void CompilerWritesThePageItsImageMapAndAPopupPage()
		{
			Url capture = MakeCapture();
			string target = Path.Combine(mFolder, "out");
			HtmlCaptureCompiler compiler = new HtmlCaptureCompiler { TargetFolder = new Url(target), Title = "My capture" };
			// No profile is set here, so the images come out as png.
			compiler.Compile(capture);

			// Compile lists the popup's image and page first, then the main image and page.
			Assert.Equal(new[] { "shot_Embedded/Callout1.png", "shot_Embedded/Callout1.htm", "shot.png", "shot.htm" },
				compiler.GeneratedFiles.Select(u => u.ToRelative(new Url(target)).ToString()).ToArray());
			// The coordinates are the four corners of each shape's rectangle. Callout1 at (10,3)
			// with size 60×30 gives 10,3 70,3 70,33 10,33. Unlinked shapes and the shapes inside
			// the callout get no area on the main page.
			Assert.Equal(new[] { "shot_Embedded/Callout1.htm|||10,3,70,3,70,33,10,33", "other.htm||Other|100,50,140,50,140,70,100,70" },
				Areas(Path.Combine(target, "shot.htm")));
			string page = File.ReadAllText(Path.Combine(target, "shot.htm"));
			Assert.Contains("<title>My capture</title>", page);
			Assert.Contains("<img src=\"shot.png\" usemap=\"#imagemap\" width=\"200\" height=\"100\"", page);
			using (Bitmap image = new Bitmap(Path.Combine(target, "shot.png")))
				Assert.Equal(Color.SkyBlue.ToArgb(), image.GetPixel(190, 90).ToArgb());

			// No target folder: the compiler's own error, nothing written.
			Assert.Throws<NullReferenceException>(() => new HtmlCaptureCompiler().Compile(capture));
		}

		[Fact]
		public void TheFilePlanFollowsTheProfileAndWritesNothing()
		{
			// Loading the capture gives the Layers that ComputeFilesToGenerate works from, without
			// compiling anything.
			TorbeTraDrawRenderer capture = new TorbeTraDrawRenderer();
			capture.Load(MakeCapture());
			string target = Path.Combine(mFolder, "plan");
			// jpg and gif keep their own extension, while a bmp export format plans png files.
			foreach (var c in new[] { new { Format = "jpg", Ext = "jpg" }, new { Format = "gif", Ext = "gif" }, new { Format = "bmp", Ext = "png" } })
			{
				HtmlCaptureCompiler compiler = new HtmlCaptureCompiler { TargetFolder = new Url(target), TargetName = "page", Layers = capture.Layers, Profile = Profile(c.Format) };
				// The plan lists the main image and page before the popup's, the reverse of what
				// Compile reported.
				Assert.Equal(new[] { "page." + c.Ext, "page.htm", "page_Embedded/Callout1." + c.Ext, "page_Embedded/Callout1.htm" },
					compiler.ComputeFilesToGenerate().Select(u => u.ToRelative(new Url(target)).ToString()).ToArray());
			}
			// Working out the plan must not create the target folder.
			Assert.False(Directory.Exists(target));
		}

		[Fact]
		public void APopupPageLinksTheShapesItHoldsAndAJpgExportIsAJpeg()
		{
			string target = Path.Combine(mFolder, "out");
			HtmlCaptureCompiler compiler = new HtmlCaptureCompiler { TargetFolder = new Url(target), Profile = Profile("jpg") };
			compiler.Compile(MakeCapture());

			string popup = Path.Combine(target, "shot_Embedded", "Callout1.htm");
			// The popup area keeps the inner rectangle's own coordinates: (10,10) with size 80×40
			// gives 10,10 90,10 90,50 10,50.
			Assert.Equal(new[] { "http://example.invalid/x|_blank|Ext|10,10,90,10,90,50,10,50" }, Areas(popup));
			// The popup image's 90×75 size matches the furthest right and bottom edges of the two
			// held rectangles: 10+80 = 90 and 55+20 = 75.
			Assert.Contains("<img src=\"Callout1.jpg\" usemap=\"#imagemap\" width=\"90\" height=\"75\"", File.ReadAllText(popup));
			Assert.Equal("shot_Embedded/Callout1.htm|||10,3,70,3,70,33,10,33", Areas(Path.Combine(target, "shot.htm"))[0]);
			foreach (string image in new[] { "shot.jpg", "shot_Embedded/Callout1.jpg" })
				Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Path.Combine(target, image)).Take(2).ToArray());
		}

		[Fact]
		public void StylesheetLinksAreAddedRemovedOpenedAndReturned()
		{
			Provider provider = new Provider { NewFile = new Url(Path.Combine(mFolder, "new.css")) };
			foreach (string name in new[] { "a.css", "b.css", "self.css" })
				provider.Files.Add(new Url(Path.Combine(mFolder, name)));
			Host host = new Host();
			UrlList links = new UrlList { new Url(Path.Combine(mFolder, "old.css")) };
			ManageStylesheetLinksDialog d = null;
			Task<DialogResult> run = UiTestHelper.RunSta(() =>
			{
				// The source is self.css (Files[2]), and the current links start with old.css
				// only.
				d = new ManageStylesheetLinksDialog { StylesheetProvider = provider, SourceUrl = provider.Files[2], LinkList = links };
				return d.Run(host);
			});
			UiTestHelper.WaitForForm<ManageStylesheetLinksDialog>(run);
			UiTestHelper.OnUi(d, () =>
			{
				DataGridView available = UiTestHelper.Find<DataGridView>(d, "mStylesheetsTable");
				DataGridView current = UiTestHelper.Find<DataGridView>(d, "mCurrent");
				// self.css is left out of the available list because it is the source file.
				Assert.Equal(new object[] { "a.css", "b.css" }, available.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
				Select(available);
				// With nothing selected, Add is disabled; selecting both rows enables it, and
				// adding them gives three current links.
				Assert.False(UiTestHelper.Find<Button>(d, "mAdd").Enabled);
				Select(available, 0, 1);
				Assert.True(UiTestHelper.Find<Button>(d, "mAdd").Enabled);
				UiTestHelper.Find<Button>(d, "mAdd").PerformClick();
				Assert.Equal(3, current.Rows.Count);

				Select(current, current.Rows.Cast<DataGridViewRow>().First(r => "old.css".Equals(r.Cells[0].Value)).Index);
				// Open passes old.css to the host through FileOpenThisFileCommand. Remove then
				// takes it out, leaving two.
				UiTestHelper.Find<Button>(d, "mOpen").PerformClick();
				UiTestHelper.Find<Button>(d, "mRemove").PerformClick();
				Assert.Equal(2, current.Rows.Count);

				UiTestHelper.Find<Button>(d, "mAddNew").PerformClick();
				// Add New calls the provider once, and the new file appears as the third available
				// row.
				Assert.Equal("new.css", available.Rows[2].Cells[0].Value);
				UiTestHelper.Find<Button>(d, "mOK").PerformClick();
			});
			Assert.Equal(DialogResult.OK, UiTestHelper.Done(run));
			Assert.Equal(new[] { Path.Combine(mFolder, "old.css") }, host.Opened);
			Assert.Equal(1, provider.AddCalls);
			// After OK, the link list holds exactly the two added files; sorting makes the check
			// ignore their order.
			Assert.Equal(new[] { "a.css", "b.css" }, links.Select(u => u.Name).OrderBy(n => n).ToArray());
		}

		[Fact]
		public void AnEmptyPageLayoutProviderShowsThePlaceholderUntilAddMakesOne()
		{
			Provider provider = new Provider { NewFile = new Url(Path.Combine(mFolder, "letter.pagelayout")) };
			ManagePageLayoutLinksDialog d = null;
			Task<DialogResult> run = UiTestHelper.RunSta(() =>
			{
				d = new ManagePageLayoutLinksDialog { PageLayoutProvider = provider };
				return d.Run(new Host());
			});
			UiTestHelper.WaitForForm<ManagePageLayoutLinksDialog>(run);
			UiTestHelper.OnUi(d, () =>
			{
				DataGridView available = UiTestHelper.Find<DataGridView>(d, "mStylesheetsTable");
				Assert.Equal("Page Layout Links", d.Text);
				// An empty provider shows one placeholder row, and selecting it still leaves Add
				// disabled.
				Assert.Equal("(there are no page layouts)", available.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
				Select(available, 0);
				Assert.False(UiTestHelper.Find<Button>(d, "mAdd").Enabled);

				UiTestHelper.Find<Button>(d, "mAddNew").PerformClick();
				// After Add New, the new file replaces the placeholder as the only row.
				Assert.Equal("letter.pagelayout", available.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
				Select(available, 0);
				UiTestHelper.Find<Button>(d, "mAdd").PerformClick();
				UiTestHelper.Find<Button>(d, "mOK").PerformClick();
			});
			Assert.Equal(DialogResult.OK, UiTestHelper.Done(run));
			// The dialog's LinkList ends up with the one new file.
			Assert.Equal(new[] { provider.NewFile }, d.LinkList.ToArray());
		}

		[Fact]
		public void ViewGridShowsTheGridOverTheCaptureAndEditsItInAPreview()
		{
			string path = UiTestHelper.SavePlainImage(Path.Combine(mFolder, "plain.png"), 100, 60, Color.White);
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			// Draws the active editor's pane into a bitmap of the pane's size. It is called only
			// inside OnUi, on the UI thread.
			Func<Bitmap> paint = () =>
			{
				CaptureEditorPaneView pane = ((CaptureEditor)editor.ActiveEditor).CaptureEditorPaneView;
				Bitmap shot = new Bitmap(pane.Width, pane.Height);
				pane.DrawToBitmap(shot, new Rectangle(Point.Empty, pane.Size));
				return shot;
			};
			UiTestHelper.OnUi(editor, () =>
			{
				// With no capture open, Show Grid is disabled; opening one enables Enable Grid and
				// Edit Grid.
				Assert.False(GridItem(editor, "Show Grid").Enabled);
				Assert.IsType<CaptureEditor>(editor.OpenContainedEditor(new Url(path)));
				Assert.True(GridItem(editor, "Enable Grid").Enabled && GridItem(editor, "Edit Grid...").Enabled);
				using (Bitmap before = paint())
					Assert.Equal(Color.White.ToArgb(), before.GetPixel(16, 40).ToArgb());
				ToolStripMenuItem show = GridItem(editor, "Show Grid");
				Assert.False(show.Checked);
				show.PerformClick();
				Assert.True(GridItem(editor, "Show Grid").Checked);
				using (Bitmap after = paint())
				{
					// With the grid shown, (16,40) is no longer white while (20,40) stays white,
					// so the change comes from drawn lines, not a tint over the whole pane.
					Assert.NotEqual(Color.White.ToArgb(), after.GetPixel(16, 40).ToArgb());
					Assert.Equal(Color.White.ToArgb(), after.GetPixel(20, 40).ToArgb());
				}
				GridItem(editor, "Enable Grid").PerformClick();
				Assert.True(GridItem(editor, "Enable Grid").Checked);
			});

			// BeginInvoke starts the click without waiting, because Edit Grid opens a modal
			// preview that would block a waiting call.
			IAsyncResult click = editor.BeginInvoke(new Action(() => GridItem(editor, "Edit Grid...").PerformClick()));
			Form preview = null;
			// The preview is found as the visible form that contains a GridPreview.
			Assert.True(UiTestHelper.WaitUntil(() => (preview = UiTestHelper.OpenForms().FirstOrDefault(f => f.Visible && f.Controls.OfType<GridPreview>().Any())) != null));
			// Clicking its accept button closes the preview, and the menu click then returns.
			UiTestHelper.OnUi(preview, () => ((Button)preview.AcceptButton).PerformClick());
			Assert.True(click.AsyncWaitHandle.WaitOne(20000), "Edit Grid did not return");
			MainWindowTests.Exit(main);
		}
	}
}
