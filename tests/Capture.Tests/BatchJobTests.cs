/*
 * Drives the batch job editor inside the running main program. It opens the editor from File ▸ New
 * Batch Job, fills in the folder, profile and output fields, and scans two images. It then applies
 * the profile, previews, and saves the results, and finally saves the job as .cajob and opens it
 * again. A MessageSink collects any messages shown during the run, and it must be empty at the
 * end. The second test calls FileSystem.CollectFiles directly on a small tree to fix how patterns
 * match and when subfolders are entered. The constructor points the program's settings at the
 * shared StandInServer before any test starts the program.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CaptureBatchJobEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// B1: a batch job made with File ▸ New Batch Job in the started program, run on two images,
	/// saved as .cajob and opened again; and the file scan it rests on.
	/// </summary>
	public class BatchJobTests : IClassFixture<StandInServer>
	{
		public BatchJobTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
		}

		[Fact]
		public void NewBatchJobScansAppliesAProfilePreviewsAndSaves()
		{
			// One temporary folder holds the inputs, the profile, the output subfolder and the job
			// file.
			string folder = UiTestHelper.UseTempCommonFolder(), output = Path.Combine(folder, "out"), job = Path.Combine(folder, "job.cajob");
			foreach (string name in new[] { "a.png", "b.jpg" })
				UiTestHelper.SavePlainImage(Path.Combine(folder, name), 40, 30, Color.White);
			// Because the profile's ExportFormat is bmp, the saved outputs are named a.bmp and
			// b.bmp, each with a .props file.
			File.WriteAllText(Path.Combine(folder, "p.capro"), "<CaptureProfile ExportFormat=\"bmp\"/>");
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			MessageSink sink = new MessageSink();
			CaptureBatchJobEditor batch = UiTestHelper.OnUi(editor, () =>
			{
				// Command.UpdateItems runs the menu's update pass first, so the items' enabled
				// state is current before the click. The "&" is stripped because it marks the
				// mnemonic in the item text.
				ToolStripMenuItem file = editor.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == "&File");
				Command.UpdateItems(file.DropDownItems);
				file.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "").StartsWith("New Batch Job")).PerformClick();
				// The cast assumes the new batch job editor has become the active editor.
				return (CaptureBatchJobEditor)editor.ActiveEditor;
			});
			CustomDataGridView table = null;
			UiTestHelper.OnUi(batch, () =>
			{
				UiTestHelper.Find<TextBox>(batch, "sync_attribute_Folder").Text = folder;
				UiTestHelper.Find<TextBox>(batch, "sync_attribute_Profile").Text = Path.Combine(folder, "p.capro");
				UiTestHelper.Find<TextBox>(batch, "sync_attribute_OutputFolder").Text = output;
				// Selects the second tab page before the results table and buttons are looked up.
				batch.PropertiesDialog.TabSheet.SelectedIndex = 1;
				table = UiTestHelper.Find<CustomDataGridView>(batch, "mTable");
				UiTestHelper.Find<Button>(batch, "mScan").PerformClick();
			});
			// The scan finishes on its own time, so this polls until both rows are listed and
			// Apply is enabled. Each check runs on the editor's UI thread.
			Assert.True(UiTestHelper.WaitUntil(() => UiTestHelper.OnUi(batch, () => table.Rows.Count == 2 && UiTestHelper.Find<Button>(batch, "mApply").Enabled)));
			// The NewProfile column shows the profile's file name without its extension: p.capro
			// shows as "p".
			UiTestHelper.OnUi(batch, () => Assert.Equal("p", table.Rows[0].Cells["NewProfile"].Value));
			UiTestHelper.OnUi(batch, () => UiTestHelper.Find<Button>(batch, "mApply").PerformClick());
			// After Apply, both rows must be checked in the Save column.
			Assert.True(UiTestHelper.WaitUntil(() => UiTestHelper.OnUi(batch, () => table.CountCheckedRows("Save") == 2)));
			UiTestHelper.OnUi(batch, () =>
			{
				table.ClearSelection();
				table.Rows[1].Selected = true;
				// With the second row selected, two image panes in the editor's control tree must
				// be showing an image.
				Assert.Equal(2, Controls(batch).OfType<ImageViewerKit.ImagePaneView>().Count(v => v.Image != null));
				UiTestHelper.Find<Button>(batch, "mSave").PerformClick();
			});
			// Waits for b's props file, then checks a's props file for the profile hash.
			Assert.True(UiTestHelper.WaitUntil(() => File.Exists(Path.Combine(output, "b.bmp.props"))));
			Assert.Contains("ProfileHash", File.ReadAllText(Path.Combine(output, "a.bmp.props")));
			UiTestHelper.OnUi(batch, () =>
			{
				// Giving the editor a URL first makes Save write the .cajob file. Reopening it
				// through OpenContainedEditor must bring back the scanned folder.
				batch.CurrentUrl = new Url(job);
				Assert.True(batch.Save());
				Editor again = editor.OpenContainedEditor(new Url(job));
				Assert.Equal(folder, UiTestHelper.Find<TextBox>(again, "sync_attribute_Folder").Text);
			});
			// The sink is disposed before its messages are checked.
			sink.Dispose();
			Assert.Empty(sink.Messages);
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void ScanMatchesPatternsInAnyCaseAndGoesIntoSubfoldersOnlyWhenRecursive()
		{
			string folder = UiTestHelper.UseTempCommonFolder();
			Directory.CreateDirectory(Path.Combine(folder, "sub"));
			foreach (string name in new[] { "A.PNG", "b.jpg", "c.txt", "sub/d.png" })
				File.WriteAllText(Path.Combine(folder, name), "");
			FileSystem fs = new FileSystem();
			// "A.PNG" matches "*.png" despite its case. The file c.txt matches no pattern, and
			// SingleLevel does not enter sub.
			Assert.Equal(new[] { "A.PNG", "b.jpg" }, fs.CollectFiles(new Url(folder), "*.png;*.jpg", FileTreeOperation.SingleLevel).Select(u => u.GetFileName()));
			// Recursive enters sub, so d.png is included. b.jpg is now left out because only
			// "*.png" is given.
			Assert.Equal(new[] { "A.PNG", "d.png" }, fs.CollectFiles(new Url(folder), "*.png", FileTreeOperation.Recursive).Select(u => u.GetFileName()));
		}

		private static Control[] Controls(Control root)
		{
			// Flattens the tree depth-first, each control before its children.
			return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c))).ToArray();
		}
	}
}
