using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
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
	public class ProfileEditorTests : IClassFixture<StandInServer>
	{
		private readonly string mFolder;

		public ProfileEditorTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			UiTestHelper.UseTempCommonFolder();
			mFolder = Path.Combine(Path.GetTempPath(), "capture-profiles-" + Guid.NewGuid().ToString("N"));
			CaptureProfileInterchange.ProfilesFolder = mFolder;
		}

		#region Helpers
		/// <summary>
		/// View ▸ Profiles Editor on the main window; the editor of the pane it shows.
		/// </summary>
		private static ProfileEditor OpenPane(CaptureMdiEditor editor)
		{
			MainWindowTests.Click(editor, "&View", "Profiles Editor");
			return UiTestHelper.OnUi(editor, () => (ProfileEditor)editor.PaneDock.FindPane("ProfileEditor").View);
		}

		private static Dialog Page(ProfileEditor pe, string tab)
		{
			return (Dialog)pe.PropertiesDialog.TabSheet.TabPages.Cast<TabPage>().First(t => t.Text == tab).Controls[0];
		}

		private static void Choose(ComboBox combo, string value)
		{
			combo.SelectedItem = combo.Items.Cast<DialogItem>().First(i => (string)i.Value == value);
		}

		private static XmlElement Root(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			return doc.DocumentElement;
		}
		#endregion

		[Fact]
		public void ThePaneEditsTheFormatOfTheUserProfileAndSavesIt()
		{
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			ProfileEditor pe = OpenPane(editor);
			string user = Path.Combine(mFolder, "Default.capro");
			using (MessageSink sink = new MessageSink())
			{
				UiTestHelper.OnUi(editor, () =>
				{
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
					Assert.Equal("Profiles*", pane.Title);
					MainWindowTests.Item(editor, "&File", "Save").PerformClick();
					Assert.Equal("Profiles", pane.Title);
				});
			}
			XmlElement root = Root(user);
			Assert.Equal("jpg", root.GetAttribute("ExportFormat"));
			Assert.Equal("80", root.GetAttribute("JPEGQuality"));
			Assert.Equal("True", root.GetAttribute("EnableGrayScaleFormat"));
			Assert.Equal("300", root.GetAttribute("DPI"));
			ProfileFile file = new ProfileFile();
			file.Load(new Url(user));
			Assert.Equal("jpg", file.ExportFormat);
			MainWindowTests.Exit();
			Assert.Equal(0, UiTestHelper.Done(main));
		}
	}
}
