/*
 * Checks the palette pane and gradient files through the running main window, then the palette
 * classes on their own. A palette file opened from disk goes into the PaletteViewer pane, not into
 * a contained editor, and its Copy, Paste, Delete, Undo, Redo and Save run through the main
 * window's Edit and File menus. A .mcgrad file opens in a GradientEditor whose pages set the
 * values and draw a preview. The last two tests build the palette view on an STA thread of their
 * own, or use PaletteFile directly, and check that entries keep their order in memory, in the XML
 * and after a save and reload.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CoreKit;
using TELTATRO.GradientEditorKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// G1–G3: the palette pane, its undoable changes through the main window's Edit menu, the
	/// gradient editor of .mcgrad files and the preview shapes; then the rules they rest on.
	/// </summary>
	public class PaletteTests : IClassFixture<StandInServer>
	{
		/// <summary>
		/// Three gradients in the order Sunset, Sea, Fire. Only Sea has an Angle, which is read
		/// back as "90" after a save, and its EndColor #00C080 is what a pasted copy of Sea keeps.
		/// </summary>
		private const string Palette = "<Palette>"
			+ "<Gradient GradientMetaName='Sunset' StartColor='#FF8000' EndColor='#800080' />"
			+ "<Gradient GradientMetaName='Sea' StartColor='#0000FF' EndColor='#00C080' Angle='90' />"
			+ "<Gradient GradientMetaName='Fire' StartColor='#FFFF00' EndColor='#FF0000' />"
			+ "</Palette>";

		/// <summary>
		/// The temporary common folder that the constructor returns; every file the tests write
		/// goes there.
		/// </summary>
		private readonly string mFolder;

		public PaletteTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			mFolder = UiTestHelper.UseTempCommonFolder();
		}

		#region Helpers
		private string WriteFile(string name, string text)
		{
			string path = Path.Combine(mFolder, name);
			// WriteAllText replaces any earlier file of that name, so each test starts from
			// exactly the given text.
			File.WriteAllText(path, text);
			return path;
		}

		private static void Click(MdiEditor e, string menu, string title)
		{
			// Clicks directly, so callers must already be on the window's thread, inside OnUi.
			MainWindowTests.Item(e, menu, title).PerformClick();
		}

		private static PaletteViewer Viewer(CaptureMdiEditor editor)
		{
			return (PaletteViewer)editor.PaneDock.FindPane("PaletteViewer").View;
		}

		/// <summary>
		/// The names the pane lists, in order.
		/// </summary>
		private static string Names(PaletteViewer viewer)
		{
			// For the three-entry palette this gives "Sunset Sea Fire".
			return string.Join(" ", List(viewer).Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		private static ListView List(PaletteViewer viewer)
		{
			// Single throws unless the pane holds exactly one ListView.
			return viewer.Controls.OfType<ListView>().Single();
		}

		private static void Select(PaletteViewer viewer, int index)
		{
			// Copy and Delete act on the entry selected here.
			List(viewer).Items[index].Selected = true;
		}

		private static PaletteFile Read(string path)
		{
			PaletteFile palette = new PaletteFile();
			palette.Load(new Url(path));
			return palette;
		}
		#endregion

		[Fact]
		public void PalettePaneCopiesPastesDeletesUndoesRedoesAndSaves()
		{
			string path = WriteFile("warm." + PaletteFile.Extension, Palette);
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				// A palette goes into the pane, so OpenContainedEditor returns null and the list
				// of contained editors stays empty.
				Assert.Null(editor.OpenContainedEditor(new Url(path)));
				Assert.Empty(editor.ContainedEditors);
				PaletteViewer viewer = Viewer(editor);
				Assert.Equal("Sunset Sea Fire", Names(viewer));
				// One preview image per entry.
				Assert.Equal(3, List(viewer).LargeImageList.Images.Count);
				// Copying Sea (index 1) and pasting appends the copy at the end and selects it.
				Select(viewer, 1);
				Click(editor, "&Edit", "Copy");
				Click(editor, "&Edit", "Paste");
				Assert.Equal("Sunset Sea Fire Sea", Names(viewer));
				Assert.Same(viewer.PaletteFile.Last(), viewer.SelectedEntry);
				Select(viewer, 0);
				// Deleting Sunset (index 0) leaves nothing selected.
				Click(editor, "&Edit", "Delete");
				Assert.Equal("Sea Fire Sea", Names(viewer));
				Assert.Null(viewer.SelectedEntry);
				// The first Undo puts Sunset back in front and selects it again. The second Undo
				// removes the pasted Sea.
				Click(editor, "&Edit", "Undo");
				Assert.Equal("Sunset Sea Fire Sea", Names(viewer));
				Assert.Equal("Sunset", viewer.SelectedEntry.Name);
				Click(editor, "&Edit", "Undo");
				Assert.Equal("Sunset Sea Fire", Names(viewer));
				// The two Redos replay the paste and then the delete, which leaves nothing more to
				// redo.
				Click(editor, "&Edit", "Redo");
				Click(editor, "&Edit", "Redo");
				Assert.Equal("Sea Fire Sea", Names(viewer));
				Assert.False(MainWindowTests.Item(editor, "&Edit", "Redo").Enabled);
				// Save writes to the path opened, as reading the file again shows.
				Click(editor, "&File", "Save");
				Assert.Equal("Sea Fire Sea", string.Join(" ", Read(path).Select(g => g.Name)));

				// New Palette on the pane's tool strip: an empty palette that the copied gradient goes into.
				ToolStrip strip = viewer.Controls.OfType<ToolStrip>().Single();
				// The new palette starts with an empty undo history, so Undo is disabled.
				strip.Items.Cast<ToolStripItem>().First(i => i.Text == "New Palette...").PerformClick();
				Assert.Equal("", Names(viewer));
				Assert.False(MainWindowTests.Item(editor, "&Edit", "Undo").Enabled);
				// The pasteboard still holds the Sea copied earlier, so the paste brings its
				// EndColor into the new palette.
				Click(editor, "&Edit", "Paste");
				Assert.Equal("Sea", Names(viewer));
				Assert.Equal("#00C080", viewer.PaletteFile.Single().Gradient.GetSourceAttribute("EndColor", null));

				// The saved file opens with the same entries in the same order.
				editor.OpenContainedEditor(new Url(path));
				Assert.Equal("Sea Fire Sea", Names(viewer));
			});
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void GradientFileOpensInTheGradientEditorWhosePagesSetItsValuesAndSave()
		{
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			string path = WriteFile("sky.mcgrad", "<Gradient GradientMetaName='Sky' StartColor='#87CEEB' EndColor='#FFFFFF' />");
			UiTestHelper.OnUi(editor, () =>
			{
				GradientEditor gradient = (GradientEditor)editor.OpenContainedEditor(new Url(path));
				Assert.Same(gradient, editor.ActiveEditor);
				Assert.Equal("Sky", UiTestHelper.Find<TextBox>(gradient, "sync_attribute_GradientMetaName").Text);
				// Each of the four boxes changed here counts once, so Modified reads 4.
				UiTestHelper.Find<TextBox>(gradient, "sync_attribute_GradientMetaName").Text = "Red sky";
				UiTestHelper.Find<TextBox>(gradient, "sync_attribute_StartColor").Text = "#FF0000";
				UiTestHelper.Find<TextBox>(gradient, "sync_attribute_EndColor").Text = "#FF0000";
				UiTestHelper.Find<TextBox>(gradient, "sync_attribute_Angle").Text = "30";
				Assert.Equal(4, gradient.Modified);

				// Both colours are now red, so the centre of the preview page, drawn to a bitmap,
				// is red whatever the angle.
				Dialog preview = gradient.PropertiesDialog.BottomPage;
				using (Bitmap shot = new Bitmap(preview.Width, preview.Height))
				{
					preview.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
					Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(shot.Width / 2, shot.Height / 2).ToArgb());
				}

				Click(editor, "&File", "Save");
				// Save sets the change count back to 0.
				Assert.Equal(0, gradient.Modified);

				// A file not there yet starts from a blank gradient.
				GradientEditor blank = (GradientEditor)editor.OpenContainedEditor(new Url(Path.Combine(mFolder, "new.mcgrad")));
				Assert.Equal("", UiTestHelper.Find<TextBox>(blank, "sync_attribute_StartColor").Text);
				Assert.Equal("Gradient", blank.Document.DocumentElement.Name);
			});
			MainWindowTests.Exit(main);
			// The file is read after Exit. The saved attributes are written in double quotes,
			// although the test file used single quotes.
			string saved = File.ReadAllText(path);
			Assert.Contains("GradientMetaName=\"Red sky\"", saved);
			Assert.Contains("StartColor=\"#FF0000\"", saved);
			Assert.Contains("Angle=\"30\"", saved);
		}

		[Fact]
		public void PreviewShapeCommandsSwitchTheShapeAndShowChecked()
		{
			string path = WriteFile("warm." + PaletteFile.Extension, Palette);
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				editor.OpenContainedEditor(new Url(path));
				PaletteViewer viewer = Viewer(editor);
				// The tool strip's only drop-down button holds the shape entries: rectangle first,
				// oval second.
				ToolStripDropDownButton view = viewer.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripDropDownButton>().Single();
				ToolStripMenuItem rectangle = (ToolStripMenuItem)view.DropDownItems[0];
				ToolStripMenuItem oval = (ToolStripMenuItem)view.DropDownItems[1];
				Command.UpdateItems(view.DropDownItems);
				Assert.True(rectangle.Checked);
				Assert.False(oval.Checked);
				Assert.Equal("Preview with oval shape", oval.ToolTipText);
				PaletteFileEntry sea = viewer.PaletteFile.ElementAt(1);
				// With the rectangle shape, even the corner pixel of Sea's preview is painted.
				Assert.NotEqual(Color.Transparent.ToArgb(), sea.Preview.GetPixel(0, 0).ToArgb());

				oval.PerformClick();
				Command.UpdateItems(view.DropDownItems);
				Assert.False(rectangle.Checked);
				Assert.True(oval.Checked);
				Assert.Equal(PreviewShapeType.Oval, viewer.PreviewShape);
				// An oval leaves the corners of the preview unpainted.
				Assert.Equal(0, sea.Preview.GetPixel(0, 0).A);
				Assert.NotEqual(0, sea.Preview.GetPixel(50, 25).A);

				// The Textures pane opens from the View menu.
				Click(editor, "&View", "Textures");
				// The Textures menu entry shows checked once its pane is open.
				Assert.True(editor.PaneDock.FindPane("TextureViewer").View is TextureView);
				Assert.True(MainWindowTests.Item(editor, "&View", "Textures").Checked);
			});
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void InsertAndRemoveChangesKeepThePaletteOrder()
		{
			// The palette view is a control: it is made on a window thread of its own.
			UiTestHelper.Done(UiTestHelper.RunSta(() =>
			{
				// No main window is involved: the view has its own PaletteFile and operation
				// manager.
				PaletteView view = new PaletteView();
				PaletteFile palette = view.PaletteFile;
				System.Xml.XmlDocument doc = palette.XmlDocument;
				// Three entries named a, b and c are built from elements of the palette's own
				// XmlDocument; none of them is in the palette yet.
				PaletteFileEntry[] entries = "a b c".Split(' ').Select(n =>
				{
					System.Xml.XmlElement e = doc.CreateElement("Gradient");
					e.SetAttribute("GradientMetaName", n);
					return new PaletteFileEntry(e);
				}).ToArray();
				Func<string> names = () => string.Join(" ", palette.Select(g => g.Name));
				// Each change runs as an operation of its own, so each can be undone by itself.
				Action<PaletteChange> run = change =>
				{
					Operation op = view.StartOperation("x");
					op.AddChange(change);
					op.Run();
				};
				foreach (PaletteFileEntry entry in entries)
					run(new InsertGradientPaletteChange(entry));
				Assert.Equal("a b c", names());
				// After three inserts, the last entry inserted is the selection.
				Assert.Same(entries[2], view.OperationManager.LastOperation.SelectionAfterDo);

				// Removing the middle one and undoing puts it back in its place, selected.
				run(new RemoveGradientPaletteChange(entries[1]));
				Assert.Equal("a c", names());
				// A removal leaves nothing selected, while undoing it selects the entry that was
				// put back.
				Assert.Null(view.OperationManager.LastOperation.SelectionAfterDo);
				view.OperationManager.Undo();
				Assert.Equal("a b c", names());
				Assert.Same(entries[1], view.OperationManager.LastOperation.SelectionAfterUndo);
				view.OperationManager.Redo();
				Assert.Equal("a c", names());

				// An insert that is undone after others leaves the rest in order.
				view.OperationManager.Undo();
				view.OperationManager.Undo();
				Assert.Equal("a b", names());
				Assert.Equal(new[] { "a", "b" }, doc.DocumentElement.ChildNodes.Cast<System.Xml.XmlElement>().Select(e => e.GetAttribute("GradientMetaName")));
				// Done needs a result from the function; true only serves that purpose.
				return true;
			}));
		}

		[Fact]
		public void PaletteFileIsReadBackWithItsEntriesInOrder()
		{
			string path = WriteFile("p." + PaletteFile.Extension, Palette);
			PaletteFile palette = Read(path);
			Assert.Equal(new[] { "Sunset", "Sea", "Fire" }, palette.Select(g => g.Name));
			PaletteFileEntry fire = palette.Last();
			// Moving Fire from the end to index 0 gives Fire Sunset Sea.
			palette.Remove(fire);
			palette.Insert(0, fire);
			PaletteFileEntry sunset = palette.ElementAt(1);
			// Sunset, now at index 1, is removed and inserted at -1, which the expected order
			// shows puts it at the end.
			palette.Remove(sunset);
			palette.Insert(-1, sunset);
			string copy = Path.Combine(mFolder, "copy." + PaletteFile.Extension);
			palette.Save(new Url(copy));
			Assert.Equal(new[] { "Fire", "Sea", "Sunset" }, Read(copy).Select(g => g.Name));
			// Sea's Angle survives the save and the reload.
			Assert.Equal("90", Read(copy).ElementAt(1).Gradient.GetSourceAttribute("Angle", null));
		}
	}
}
