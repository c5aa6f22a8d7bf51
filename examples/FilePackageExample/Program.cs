using System;
using System.IO;
using System.IO.Compression;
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
	/// Usage: mono FilePackageExample.exe PROJECT_FILE WORK_FOLDER [EXTENSION]
	/// (EXTENSION "arp" packages everything under the project's folder; default "zip").
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: FilePackageExample.exe PROJECT_FILE WORK_FOLDER [EXTENSION]");
				return 2;
			}
			Console.WriteLine("FilePackageKit is a library; this example calls it.");
			Url project = new Url(Path.GetFullPath(args[0]));
			string work = Path.GetFullPath(args[1]);
			string extension = args.Length > 2 ? args[2] : "zip";

			// 1. the package
			FilePackageCreator creator = new FilePackageCreator { SourceUrl = project, PackageExtension = extension };
			ExecContext exec = new ExecContext { Verbose = true };
			Url package = new Url(Path.Combine(work, project.NameWithoutExtension + "." + extension));
			if (!creator.CreatePackage(package, exec))
			{
				Console.WriteLine("The package was not created: {0}", exec.LastException.Message);
				return 1;
			}
			Console.WriteLine("Package {0} holds:", package);
			using (ZipArchive zip = ZipFile.OpenRead(package.ToFileSystemPath()))
				foreach (ZipArchiveEntry entry in zip.Entries)
					Console.WriteLine("  {0}", entry.FullName);

			// 2. unpacked into another folder
			Url unpacked = new Url(Path.Combine(work, "unpacked"));
			FilePackageUnpacker unpacker = new FilePackageUnpacker { SourceUrl = package, TargetUrl = unpacked, ExecContext = new ExecContext() };
			unpacker.Run();
			Console.WriteLine("Unpacked into {0}:", unpacked);
			foreach (string file in Directory.GetFiles(unpacked.ToFileSystemPath(), "*", SearchOption.AllDirectories))
				Console.WriteLine("  {0}", file.Substring(unpacked.ToFileSystemPath().Length + 1).Replace('\\', '/'));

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
	}
}
