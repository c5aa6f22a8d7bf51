using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.FilePackageKit;

namespace TELTATRO.Examples
{
	/// <summary>
	/// The file package kit (014) is a library: nothing in Capture starts its creator or unpacker.
	/// This example uses it as a caller would, without a UI: it packages the project whose project
	/// file is named (CreatePackage with an ExecContext), lists the package's entries, unpacks it
	/// into another folder, and writes and reads back a package info document.
	///
	/// With -dialogs (under X) it runs the interactive jobs instead, as a caller would: the
	/// create-package dialog with its progress, the unpack dialog and archiving the project.
	///
	/// Usage: mono FilePackageExample.exe [-dialogs] PROJECT_FILE WORK_FOLDER [EXTENSION]
	/// (EXTENSION "arp" packages everything under the project's folder; default "zip").
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			bool dialogs = args.Length > 0 && args[0] == "-dialogs";
			if (dialogs)
				args = args.Skip(1).ToArray();
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: FilePackageExample.exe [-dialogs] PROJECT_FILE WORK_FOLDER [EXTENSION]");
				return 2;
			}
			Console.WriteLine("FilePackageKit is a library; this example calls it.");
			Url project = new Url(Path.GetFullPath(args[0]));
			string work = Path.GetFullPath(args[1]);
			string extension = args.Length > 2 ? args[2] : "zip";
			if (dialogs)
				return RunDialogs(project, work, extension);

			// 1. the package
			FilePackageCreator creator = new FilePackageCreator { SourceUrl = project, PackageExtension = extension };
			ExecContext exec = new ExecContext { Verbose = true };
			Url package = new Url(Path.Combine(work, project.NameWithoutExtension + "." + extension));
			if (!creator.CreatePackage(package, exec))
			{
				Console.WriteLine("The package was not created: {0}", exec.LastException.Message);
				return 1;
			}
			ListEntries(package);

			// 2. unpacked into another folder
			Url unpacked = new Url(Path.Combine(work, "unpacked"));
			FilePackageUnpacker unpacker = new FilePackageUnpacker { SourceUrl = package, TargetUrl = unpacked, ExecContext = new ExecContext() };
			unpacker.Run();
			ListFiles(unpacked);

			// 3. the package info document
			FilePackageInfoDocument info = new FilePackageInfoDocument { SourceUrl = new Url(Path.Combine(work, "TorbeTraFilePackage.xml")) };
			info.Author = Environment.UserName;
			info.Language = "en-US";
			info.SendDate = DateTime.UtcNow;
			info.AddContentFile(new Url(project.GetFileName()), 0);
			using (ZipArchive zip = ZipFile.OpenRead(package.ToFileSystemPath()))
				foreach (ZipArchiveEntry entry in zip.Entries)
					if (entry.FullName != project.GetFileName())
						info.AddBaggageFile(new Url(entry.FullName));
			info.Save();
			FilePackageInfoDocument read = new FilePackageInfoDocument();
			read.Load(info.SourceUrl);
			Console.WriteLine("Info document {0} read back: author {1}, language {2}, sent {3:u}", info.SourceUrl, read.Author, read.Language, read.SendDate);
			foreach (var content in read.ContentFiles)
				Console.WriteLine("  content {0} ({1} comments)", content.Key, content.Value);
			foreach (Url baggage in read.BaggageFiles)
				Console.WriteLine("  baggage {0}", baggage);
			return 0;
		}

		/// <summary>
		/// The interactive jobs one after the other: the create-package dialog (offering a target
		/// beside the project file), the unpack dialog (offering that package and WORK/unpacked) and
		/// archiving the editor's project to WORK/NAME.arp; each prints how it ended and what it wrote.
		/// </summary>
		private static int RunDialogs(Url project, string work, string extension)
		{
			FilePackageCreator creator = new FilePackageCreator { SourceUrl = project, PackageExtension = extension };
			bool created = creator.RunDialog(null);
			Console.WriteLine("Create package dialog: {0}", created ? "OK" : "cancelled");
			if (created)
				ListEntries(creator.TargetUrl);

			ProjectEditor editor = new ProjectEditor { CurrentUrl = project };
			FilePackageUnpacker unpacker = new FilePackageUnpacker { SourceUrl = creator.TargetUrl, TargetUrl = new Url(Path.Combine(work, "unpacked")) };
			bool unpacked = unpacker.RunDialog(editor);
			Console.WriteLine("Unpack dialog: {0}", unpacked ? "OK" : "cancelled");
			if (unpacked)
				ListFiles(unpacker.TargetUrl);

			Url archive = new Url(Path.Combine(work, project.NameWithoutExtension + ".arp"));
			bool archived = new FileArchiveCreator().RunDialog(editor, archive);
			Console.WriteLine("Archive: {0}", archived ? "OK" : "cancelled");
			if (archived && archive.DoesFileExist())
				ListEntries(archive);
			return 0;
		}

		private static void ListEntries(IUrl package)
		{
			Console.WriteLine("Package {0} holds:", package);
			using (ZipArchive zip = ZipFile.OpenRead(package.ToFileSystemPath()))
				foreach (ZipArchiveEntry entry in zip.Entries)
					Console.WriteLine("  {0}", entry.FullName);
		}

		private static void ListFiles(IUrl folder)
		{
			Console.WriteLine("Unpacked into {0}:", folder);
			foreach (string file in Directory.GetFiles(folder.ToFileSystemPath(), "*", SearchOption.AllDirectories))
				Console.WriteLine("  {0}", file.Substring(folder.ToFileSystemPath().Length + 1).Replace('\\', '/'));
		}

		/// <summary>
		/// The caller's editor, which opens the unpacked project; here it prints it.
		/// </summary>
		private class ProjectEditor : Editor
		{
			public override Editor OpenContainedEditor(IUrl url, bool activate)
			{
				Console.WriteLine("Unpack dialog: the editor opens {0}", url);
				return null;
			}
		}
	}
}
