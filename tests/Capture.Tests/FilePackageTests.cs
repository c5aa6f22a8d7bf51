/*
 * Tests file packaging against a small project tree that is written fresh under a temporary common
 * folder for each test. Packages are built with FilePackageCreator and checked by comparing their
 * zip entry names, sorted, with expected lists. Unpacked trees are checked the same way by their
 * relative paths. Dialogs run on an STA thread while the test thread waits for the form, fills its
 * text boxes and presses OK. Other tests cover the shared package manager's open counting and
 * memory packages, and save and load the package info document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CoreKit;
using TELTATRO.FilePackageKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// K1–K5: file packages (014) made, unpacked and archived from a project folder, the package
	/// manager behind the main window's XPS check, the package info document.
	/// </summary>
	public class FilePackageTests : IClassFixture<StandInServer>
	{
		/// <summary>
		/// The temporary common folder; every project, package and unpacked tree goes under it.
		/// </summary>
		private readonly string mWork;

		public FilePackageTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			mWork = UiTestHelper.UseTempCommonFolder();
		}

		#region Helpers
		/// <summary>
		/// A project folder: proj.flprj, notes.txt, A/a.xml, A/x.scc, A/.hid, B/C/c.png; the project file.
		/// </summary>
		private Url MakeProject(string name = "proj")
		{
			// Each file holds its own relative path as text. CreateDirectory makes the nested A
			// and B/C folders before the file is written.
			string root = Path.Combine(mWork, name);
			foreach (string file in new[] { "proj.flprj", "notes.txt", "A/a.xml", "A/x.scc", "A/.hid", "B/C/c.png" })
			{
				string path = Path.Combine(root, file);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, file);
			}
			return new Url(Path.Combine(root, "proj.flprj"));
		}

		private static string[] Entries(string package)
		{
			// Ordinal order makes the comparison independent of the order of entries in the zip;
			// "A/.hid" sorts before "A/a.xml" because '.' is below 'a'.
			using (ZipArchive zip = ZipFile.OpenRead(package))
				return zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}

		private static string[] Tree(string folder)
		{
			return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}

		private string[] Package(Url project, Action<FilePackageCreator> setup = null)
		{
			FilePackageCreator creator = new FilePackageCreator { SourceUrl = project };
			if (setup != null)
				setup(creator);
			// A unique name directly under mWork, outside the project folder, so the package never
			// lies inside the tree it packs.
			string target = Path.Combine(mWork, Guid.NewGuid().ToString("N") + ".pkg");
			Assert.True(creator.CreatePackage(new Url(target), new ExecContext()));
			return Entries(target);
		}

		/// <summary>
		/// An editor outside the main window that records what it is asked to open.
		/// </summary>
		private class ProjectEditor : Editor
		{
			public readonly List<IUrl> Opened = new List<IUrl>();

			public override Editor OpenContainedEditor(IUrl url, bool activate)
			{
				// Records the URL and returns null, so nothing is opened.
				Opened.Add(url);
				return null;
			}
		}
		#endregion

		[Fact]
		public void CreatePackageHoldsTheSubfoldersAndTheProjectFileOrFailsIntoTheExecContext()
		{
			Url project = MakeProject();
			// With default settings the expected entries leave out the loose notes.txt, A/x.scc
			// and the hidden A/.hid.
			Assert.Equal(new[] { "A/a.xml", "B/C/c.png", "proj.flprj" }, Package(project));

			ExecContext exec = new ExecContext();
			FilePackageCreator missing = new FilePackageCreator { SourceUrl = new Url(Path.Combine(mWork, "none", "none.flprj")) };
			Assert.False(missing.CreatePackage(new Url(Path.Combine(mWork, "none.zip")), exec));
			// A project folder that does not exist makes CreatePackage return false and leaves the
			// exception in the ExecContext.
			Assert.IsType<DirectoryNotFoundException>(exec.LastException);
		}

		[Fact]
		public void CreatePackageDialogAsksForTheTargetAndBuildsItWithProgress()
		{
			Url project = MakeProject();
			string target = Path.Combine(mWork, "out", "dialog.arp");
			FilePackageCreator creator = new FilePackageCreator { SourceUrl = project, PackageExtension = "arp" };
			Task<bool> run = UiTestHelper.RunSta(() => creator.RunDialog(null));
			CreatePackageDialog dialog = UiTestHelper.WaitForForm<CreatePackageDialog>(run);
			UiTestHelper.OnUi(dialog, () =>
			{
				TextBox box = UiTestHelper.Find<TextBox>(dialog, "mTarget");
				// The dialog proposes the project folder with the project name and the package
				// extension, here proj.arp.
				Assert.Equal(Path.Combine(mWork, "proj", "proj.arp"), box.Text);
				box.Text = target;
			});
			LicenseStartTests.Click(dialog, "mOK");
			Assert.True(UiTestHelper.Done(run));
			// With the arp extension, notes.txt from the folder root is packed as well.
			Assert.Equal(new[] { "A/a.xml", "B/C/c.png", "notes.txt", "proj.flprj" }, Entries(target));
		}

		[Fact]
		public void PackagesWithProgressCopyFirstAndTemporaryOnesTakeTheProjectsNameOnce()
		{
			Url project = MakeProject();
			string target = Path.Combine(mWork, "progress.zip");
			FilePackageCreator creator = new FilePackageCreator { SourceUrl = project };
			// Copy pairs are relative to the project folder; here notes.txt also appears as
			// D/notes.txt.
			creator.CopyFiles[new Url("notes.txt")] = new Url("D/notes.txt");
			Assert.True(UiTestHelper.Done(UiTestHelper.RunSta(() => creator.CreatePackage(new Url(target), (Control)null))));
			Assert.Equal(new[] { "A/a.xml", "B/C/c.png", "D/notes.txt", "proj.flprj" }, Entries(target));

			string named = Path.Combine(Path.GetTempPath(), "proj.tmppkg");
			// Removes any leftover file of that name so that the first temporary package can take
			// it.
			File.Delete(named);
			FilePackageCreator temporary = new FilePackageCreator { SourceUrl = project, PackageExtension = "tmppkg" };
			IUrl first = UiTestHelper.Done(UiTestHelper.RunSta(() => temporary.CreateTemporaryPackage(null)));
			IUrl second = UiTestHelper.Done(UiTestHelper.RunSta(() => temporary.CreateTemporaryPackage(null)));
			Assert.Equal(new Url(named), first);
			// The name is taken by then, so the second package gets a different name and the first
			// is kept.
			Assert.NotEqual(first, second);
			Assert.True(first.DoesFileExist() && second.DoesFileExist());
			File.Delete(named);
			File.Delete(second.ToFileSystemPath());
		}

		[Fact]
		public void CreatePackageFollowsTheRootsTheExcludesAndTheHiddenFlag()
		{
			Url project = MakeProject();
			// arp: everything under the folder, once; the package inside the folder leaves itself out
			FilePackageCreator arp = new FilePackageCreator { SourceUrl = project, PackageExtension = "arp" };
			// The target lies inside the project folder, but the expected entries do not include
			// self.arp.
			Assert.True(arp.CreatePackage(new Url(Path.Combine(mWork, "proj", "self.arp")), new ExecContext()));
			Assert.Equal(new[] { "A/a.xml", "B/C/c.png", "notes.txt", "proj.flprj" }, Entries(Path.Combine(mWork, "proj", "self.arp")));
			// named roots and root files, a pattern excluded, hidden files asked for
			Assert.Equal(new[] { "A/.hid", "A/a.xml", "notes.txt", "proj.flprj" }, Package(project, c =>
			{
				c.RootFolders.Add("A");
				c.RootFiles.Add("notes.txt");
				// A root file that does not exist is skipped without failing the package.
				c.RootFiles.Add("gone.txt");
				c.IncludeHiddenFiles = true;
			}));
			// Patterns are separated by ';'; c.png matches both, and only B/C/c.png drops out.
			Assert.Equal(new[] { "A/a.xml", "proj.flprj" }, Package(project, c => c.ExcludeFilesPattern = "*.png;c*"));
			// a project without subfolders still holds its project file
			File.Delete(Path.Combine(mWork, "proj", "self.arp"));
			Directory.Delete(Path.Combine(mWork, "proj", "A"), true);
			Directory.Delete(Path.Combine(mWork, "proj", "B"), true);
			Assert.Equal(new[] { "proj.flprj" }, Package(project));
		}

		[Fact]
		public void CopyAndMovePairsRunBeforePackagingWithoutOverwriting()
		{
			Url project = MakeProject();
			string root = Path.Combine(mWork, "proj");
			File.WriteAllText(Path.Combine(root, "B", "kept.txt"), "old");
			string[] entries = Package(project, c =>
			{
				c.CopyFiles[new Url("A/a.xml")] = new Url("D/copy.xml");
				c.CopyFiles[new Url("notes.txt")] = new Url("B/kept.txt");
				c.MoveFiles[new Url("notes.txt")] = new Url("D/moved.txt");
			});
			Assert.Equal(new[] { "A/a.xml", "B/C/c.png", "B/kept.txt", "D/copy.xml", "D/moved.txt", "proj.flprj" }, entries);
			Assert.Equal("old", File.ReadAllText(Path.Combine(root, "B", "kept.txt")));
			Assert.False(File.Exists(Path.Combine(root, "notes.txt")));
		}

		[Fact]
		public void UnpackDialogRecreatesTheTreeAndOpensTheProject()
		{
			string package = Path.Combine(mWork, "proj.zip");
			// Default settings, so the package holds A/a.xml, B/C/c.png and proj.flprj.
			new FilePackageCreator { SourceUrl = MakeProject() }.CreatePackage(new Url(package), new ExecContext());
			string target = Path.Combine(mWork, "unpacked");
			FilePackageUnpacker unpacker = new FilePackageUnpacker();
			// Move pairs apply while unpacking, so A/a.xml lands at E/a.xml.
			unpacker.MoveFiles[new Url("A/a.xml")] = new Url("E/a.xml");
			ProjectEditor editor = new ProjectEditor();
			Task<bool> run = UiTestHelper.RunSta(() => unpacker.RunDialog(editor));
			UnpackDialog dialog = UiTestHelper.WaitForForm<UnpackDialog>(run);
			UiTestHelper.OnUi(dialog, () =>
			{
				UiTestHelper.Find<TextBox>(dialog, "mPackage").Text = package;
				UiTestHelper.Find<TextBox>(dialog, "mFolder").Text = target;
			});
			LicenseStartTests.Click(dialog, "mOK");
			Assert.True(UiTestHelper.Done(run));
			Assert.Equal(new[] { "B/C/c.png", "E/a.xml", "proj.flprj" }, Tree(target));
			// Single fails unless the unpacked project file was opened exactly once.
			Assert.Equal(new Url(Path.Combine(target, "proj.flprj")), editor.Opened.Single());
		}

		[Fact]
		public void ArchiveOfTheEditorsProjectUnpacksToTheSameTree()
		{
			Url project = MakeProject();
			string archive = Path.Combine(mWork, "archive.arp");
			ProjectEditor editor = new ProjectEditor { CurrentUrl = project };
			// The archive is built from the editor's CurrentUrl without any dialog input; the test
			// only waits for the run.
			Task<bool> run = UiTestHelper.RunSta(() => new FileArchiveCreator().RunDialog(editor, new Url(archive)));
			Assert.True(UiTestHelper.Done(run));
			string target = Path.Combine(mWork, "restored");
			// Unpacking without a dialog needs SourceUrl, TargetUrl and ExecContext set before
			// Run.
			new FilePackageUnpacker { SourceUrl = new Url(archive), TargetUrl = new Url(target), ExecContext = new ExecContext() }.Run();
			Assert.Equal(new[] { "A/a.xml", "B/C/c.png", "notes.txt", "proj.flprj" }, Tree(target));
		}

		[Fact]
		public void MainWindowOpensAnXpsCaptureAndOffersOtherXpsThroughThePackageManager()
		{
			string capture = Path.Combine(mWork, "capture.xps");
			string other = Path.Combine(mWork, "other.xps");
			// capture.xps holds a props entry and opens as a capture editor. other.xps holds only
			// a document entry, so the window asks about the Windows default program; the sink
			// answers No and the open returns null.
			using (ZipArchive xps = ZipFile.Open(capture, ZipArchiveMode.Create))
				xps.CreateEntry("capture.xps.props");
			using (ZipArchive xps = ZipFile.Open(other, ZipArchiveMode.Create))
				xps.CreateEntry("Documents/1/FixedDoc.fdoc");
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			using (MessageSink sink = new MessageSink { Answer = m => DialogResult.No })
			{
				UiTestHelper.OnUi(editor, () =>
				{
					Assert.IsType<CaptureEditor>(editor.OpenContainedEditor(new Url(capture)));
					Assert.Null(editor.OpenContainedEditor(new Url(other)));
				});
				Assert.Contains("Windows default program", sink.Messages.Single());
			}
			// Neither file is left open in the shared manager afterwards.
			Assert.Null(FilePackageManager.GetShared().GetPackage(new Url(capture)));
			Assert.Null(FilePackageManager.GetShared().GetPackage(new Url(other)));
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void ManagerCountsOpensAndClosesAtTheLast()
		{
			IFilePackageManager manager = FilePackageManager.GetShared();
			Url url = new Url(Path.Combine(mWork, "count.zip"));
			using (ZipArchive zip = ZipFile.Open(url.ToFileSystemPath(), ZipArchiveMode.Create))
				zip.CreateEntry("x/y.txt");
			IFilePackage first = manager.OpenPackage(url);
			IFilePackage second = manager.OpenPackage(url);
			Assert.Same(first, second);
			// Opening the same URL twice returns one package with a count of two; the first
			// Dispose leaves it open, and the second removes it.
			Assert.Equal(2, ((FilePackage)first).OpenCount);
			Assert.True(first.DoesFileExist(new Url("x/y.txt")));
			first.Dispose();
			Assert.Same(first, manager.GetPackage(url));
			IFilePackage inMemory = manager.CreateMemoryPackage(url);
			second.Dispose();
			Assert.Null(manager.GetPackage(url));
			inMemory.Dispose();
			File.Delete(url.ToFileSystemPath());
			// Closing a URL that is not open throws an ArgumentException.
			Assert.Contains("Package not open", Assert.Throws<ArgumentException>(() => manager.ClosePackage(url)).Message);

			Url memory = new Url(Path.Combine(mWork, "memory.zip"));
			manager.CreateMemoryPackage(memory);
			// A second memory package for the same URL throws; after ClosePackage the URL can be
			// used for a new one.
			Assert.Contains("Memory Package already open", Assert.Throws<Exception>(() => manager.CreateMemoryPackage(memory)).Message);
			manager.ClosePackage(memory);
			manager.CreateMemoryPackage(memory).Dispose();
		}

		[Fact]
		public void AFileThatIsNoPackageIsFreeAfterItsFailedOpen()
		{
			Url url = new Url(Path.Combine(mWork, "broken.xps"));
			File.WriteAllText(url.ToFileSystemPath(), "not a package");
			Assert.Throws<InvalidDataException>(() => FilePackageManager.GetShared().OpenPackage(url));
			// The second failed open throws the same InvalidDataException, so the first failure
			// left the file free for another open.
			Assert.Throws<InvalidDataException>(() => FilePackageManager.GetShared().OpenPackage(url));
		}

		[Fact]
		public void InfoDocumentIsReadBackEqualAndToleratesARepeatedContentFile()
		{
			Url file = new Url(Path.Combine(mWork, "info", "TorbeTraFilePackage.xml"));
			DateTime sent = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
			FilePackageInfoDocument doc = new FilePackageInfoDocument { SourceUrl = file, Author = "me", Language = "de-DE", SendDate = sent };
			doc.AddContentFile(new Url("A/a.xml"), 3);
			doc.AddBaggageFile(new Url("B/C/c.png"));
			doc.AddBaggageFile(new Url("B/C/c.png"));
			doc.Save();
			FilePackageInfoDocument read = new FilePackageInfoDocument();
			read.Load(file);
			Assert.Equal(new[] { "me", "de-DE" }, new[] { read.Author, read.Language });
			Assert.Equal(sent, read.SendDate);
			// A return date that was never set reads back as DateTime.MinValue.
			Assert.Equal(DateTime.MinValue, read.ReturnDate);
			Assert.Equal(3, read.ContentFiles[new Url("A/a.xml")]);
			Assert.Equal(new[] { "B/C/c.png" }, read.BaggageFiles.Select(u => u.ToString()));

			// Puts a second File element for A/a.xml with another count before the existing one;
			// Load still reads 3 without throwing.
			string xml = File.ReadAllText(file.ToFileSystemPath()).Replace("<Content>", "<Content><File Source=\"A/a.xml\" CommentCount=\"1\" />");
			File.WriteAllText(file.ToFileSystemPath(), xml);
			read.Load(file);
			Assert.Equal(3, read.ContentFiles[new Url("A/a.xml")]);
			read.Author = "you";
			read.Save();
			read.Load(file);
			Assert.Equal("you", read.Author);
		}
	}
}
