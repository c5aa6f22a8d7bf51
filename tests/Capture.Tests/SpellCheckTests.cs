/*
 * Checks the SSCEWrapper spelling engine on its own, then the main window's spell-check pane on a
 * capture whose text shapes come from a .props file written beside a blank image. The pane test
 * works inside OnUi on the editor's thread and drives Tools and Edit menu items. It reads results
 * from the pane's list, the shapes' SpellErrors and the ignoredWords attribute of the pane view's
 * XML root. List refreshes after undo and redo are polled from the test thread.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.SpellCheckKit;
using TELTATRO.SpellCheckSSCEKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// S1 and C1's ignore: the SSCE engine (013) on the stand-in library over Hunspell, and the
	/// spell-check pane of the main window on a capture's text shapes.
	/// </summary>
	public class SpellCheckTests : IClassFixture<StandInServer>
	{
		public SpellCheckTests(StandInServer server)
		{
			// Every test instance points the settings at the shared server fixture.
			UiTestHelper.PointSettingsAt(server);
		}

		[Fact]
		public void TheEngineKnowsWordsAndSuggestsReplacements()
		{
			SSCEWrapper engine = new SSCEWrapper();
			// Loads the US English language that the checks below use.
			engine.InitForLanguage("en-US");
			Assert.Equal(SpellingError.None, engine.SpellCheck("word"));
			Assert.Equal(SpellingError.Error, engine.SpellCheck("sentense"));
			Assert.Equal("sentence", engine.Suggest("sentense").First());
		}

		[Fact]
		public void ThePaneListsTheMisspeltWordsAndIgnoresOneWithUndoAndRedo()
		{
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			string path = UiTestHelper.SavePlainImage(Path.Combine(UiTestHelper.UseTempCommonFolder(), "shot.png"), 40, 30, Color.White);
			// There are three shapes: two contain sentense, one is empty, and mispelt appears
			// once.
			File.WriteAllText(path + ".props", "<fileProperties><ImageOverlay>" +
				"<Rectangle Text=\"This sentense has a mispelt word\" /><Rectangle Text=\"\" />" +
				"<Rectangle Text=\"A sentense again\" /></ImageOverlay></fileProperties>");
			CaptureEditor capture = null;
			ListView list = null;
			UiTestHelper.OnUi(editor, () =>
			{
				capture = Assert.IsType<CaptureEditor>(editor.OpenContainedEditor(new Url(path)));
				MainWindowTests.Item(editor, "&Tools", "Spell Check").PerformClick();
				list = UiTestHelper.Find<ListView>(editor.PaneDock.FindPane("SpellCheck"), "mList");
				// sentense is listed once although two shapes contain it, and it comes before
				// mispelt.
				Assert.Equal(new[] { "sentense", "mispelt" }, Words(list));
				Assert.StartsWith("sentence", list.Items[0].SubItems[1].Text);
				Assert.Empty((SpellErrorList)capture.CaptureEditorPaneView.Shapes.ElementAt(1).SpellErrors);
				list.Items[0].Selected = true;
				UiTestHelper.Find<Button>(list.Parent, "mIgnore").PerformClick();
				Assert.Equal(new[] { "mispelt" }, Words(list));
				// Ignoring writes the word to the root's ignoredWords and also removes it from the
				// third shape.
				Assert.Equal("sentense", Root(capture).GetAttribute("ignoredWords"));
				Assert.DoesNotContain("sentense", (SpellErrorList)capture.CaptureEditorPaneView.Shapes.ElementAt(2).SpellErrors);
				MainWindowTests.Item(editor, "&Edit", "Undo").PerformClick();
				Assert.False(Root(capture).HasAttribute("ignoredWords"));
			});
			// After undo the list refills only later, so it is polled from the test thread between
			// OnUi calls rather than asserted in the same block.
			Assert.True(UiTestHelper.WaitUntil(() => UiTestHelper.OnUi(editor, () => Words(list).Length == 2)), "undo did not bring the word back");
			UiTestHelper.OnUi(editor, () =>
			{
				Assert.Equal(new[] { "sentense", "mispelt" }, Words(list));
				MainWindowTests.Item(editor, "&Edit", "Redo").PerformClick();
				Assert.Equal("sentense", Root(capture).GetAttribute("ignoredWords"));
			});
			Assert.True(UiTestHelper.WaitUntil(() => UiTestHelper.OnUi(editor, () => Words(list).Length == 1)), "redo did not ignore the word again");
			MainWindowTests.Exit(main);
		}

		#region Helpers
		private static string[] Words(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		private static XmlElement Root(CaptureEditor capture)
		{
			return (XmlElement)capture.CaptureEditorPaneView.Root;
		}
		#endregion
	}
}
