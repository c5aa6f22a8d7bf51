using System;
using System.IO;
using System.IO.Compression;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
	/// <summary>
	/// A package file: a ZIP container whose entries are the files' paths relative to
	/// ReferenceFolder, with '/' between folders. Created and filled with AddFile, or loaded to
	/// look into and unpack; a memory package lives in memory only. The package manager's
	/// packages (Global) are handed back to it by Dispose.
	/// </summary>
	/// <do_not_obfuscate />
	public class FilePackage : Controller, IFilePackage
	{
		#region Local Data
		private Stream mStream = null;
		private ZipArchive mArchive = null;
		private IUrl mSourceUrl = null;
		#endregion

		#region Constructors
		public FilePackage()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// The folder that AddFile names entries relative to.
		/// </summary>
		public IUrl ReferenceFolder { get; set; }

		/// <summary>
		/// The package's file (or, for a memory package, its name), in ToPathOnly form.
		/// </summary>
		public IUrl SourceUrl
		{
			get { return mSourceUrl; }
		}

		/// <summary>
		/// True while the package manager holds the package.
		/// </summary>
		public bool Global { get; set; }

		/// <summary>
		/// How often the package manager has handed the package out without its close.
		/// </summary>
		public int OpenCount { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Starts a new package file at the location (replacing one there), for AddFile and Close.
		/// </summary>
		public void Create(IUrl target)
		{
			Close();
			mSourceUrl = target.ToPathOnly();
			string path = target.ToFileSystemPath();
			string folder = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(folder);
			mStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			mArchive = new ZipArchive(mStream, ZipArchiveMode.Create);
		}

		/// <summary>
		/// Starts a package in memory, named by the location, to add files to and look into.
		/// </summary>
		public void CreateMemory(IUrl url)
		{
			Close();
			mSourceUrl = url.ToPathOnly();
			mStream = new MemoryStream();
			mArchive = new ZipArchive(mStream, ZipArchiveMode.Update);
		}

		/// <summary>
		/// Adds the file under its path relative to ReferenceFolder (its name alone without one).
		/// The package's own file is left out, as it may lie in the folder being packaged.
		/// </summary>
		public void AddFile(IUrl file)
		{
			if (file.Equals(mSourceUrl))
				return;
			string name = ReferenceFolder == null ? file.GetFileName() : file.ToRelative(ReferenceFolder).ToString();
			mArchive.CreateEntryFromFile(file.ToFileSystemPath(), name.Replace('\\', '/'));
		}

		/// <summary>
		/// Opens the package file for reading, shared with other readers.
		/// </summary>
		public void LoadReadOnly(IUrl url)
		{
			Load(url, FileAccess.Read, FileShare.Read);
		}

		/// <summary>
		/// Opens the package file with the access and sharing given, to look into and unpack; a file
		/// that is not a package is closed again before the error goes on.
		/// </summary>
		public void Load(IUrl url, FileAccess access, FileShare share)
		{
			Close();
			mSourceUrl = url.ToPathOnly();
			mStream = new FileStream(url.ToFileSystemPath(), FileMode.Open, access, share);
			try
			{
				mArchive = new ZipArchive(mStream, ZipArchiveMode.Read);
			}
			catch
			{
				Close();
				throw;
			}
		}

		/// <summary>
		/// True when the package holds the file at this path relative to its root.
		/// </summary>
		public bool DoesFileExist(IUrl relative)
		{
			return mArchive.GetEntry(relative.ToString().Replace('\\', '/').TrimStart('/')) != null;
		}

		/// <summary>
		/// Writes each file of the package under the folder at its path there, replacing files
		/// of the same name; the inner progress of ExecContext counts the files.
		/// </summary>
		public void Unpack(IUrl folder)
		{
			string root = folder.ToFileSystemPath();
			Directory.CreateDirectory(root);
			if (ExecContext != null)
				ExecContext.SetProgress2(0, mArchive.Entries.Count);
			foreach (ZipArchiveEntry entry in mArchive.Entries)
			{
				if (ExecContext != null)
					ExecContext.ThrowOnAborted();
				string path = Path.Combine(root, entry.FullName.Replace('/', Path.DirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				if (entry.Name.Length > 0)
					entry.ExtractToFile(path, true);
				if (ExecContext != null)
					ExecContext.IncProgress2(1);
			}
		}

		/// <summary>
		/// Ends the work on the package: a created package file is complete on disk afterwards.
		/// </summary>
		public void Close()
		{
			if (mArchive != null)
				mArchive.Dispose();
			if (mStream != null)
				mStream.Dispose();
			mArchive = null;
			mStream = null;
		}

		/// <summary>
		/// Hands a package of the package manager back to it (which closes it after the last
		/// open); closes any other.
		/// </summary>
		public void Dispose()
		{
			if (Global)
				FilePackageManager.Shared.ClosePackage(this);
			else
				Close();
		}
		#endregion
	}
}
