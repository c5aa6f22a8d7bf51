/*
 * Starts the main program and opens a red 40×30 png in the capture editor. It checks the image
 * size, deletes the file and runs File ▸ Save, so the final pixel check can pass only if Save
 * wrote the image out again.
 */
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
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// The capture editor (stand-in) as the main window opens it: it shows the file's image and
	/// File ▸ Save writes it back.
	/// </summary>
	public class CaptureEditorTests : IClassFixture<StandInServer>
	{
		public CaptureEditorTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
		}

		[Fact]
		public void AnOpenedImageShowsAndFileSaveWritesItBack()
		{
			string path = UiTestHelper.SavePlainImage(Path.Combine(UiTestHelper.UseTempCommonFolder(), "shot.png"), 40, 30, Color.Red);
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			UiTestHelper.OnUi(editor, () =>
			{
				CaptureEditor capture = Assert.IsType<CaptureEditor>(editor.OpenContainedEditor(new Url(path)));
				Assert.Equal(new Size(40, 30), capture.Image.Size);
				// The file is deleted before saving, so reading it afterwards proves that Save
				// wrote it.
				File.Delete(path);
				ToolStripMenuItem file = editor.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == "&File");
				Command.UpdateItems(file.DropDownItems);
				file.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == "Save").PerformClick();
			});
			// Disposing the bitmap releases the file before the program exits.
			using (Bitmap saved = new Bitmap(path))
				Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(5, 5).ToArgb());
			MainWindowTests.Exit(main);
		}
	}
}
