using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// File operations on Urls.
	/// </summary>
	public class FileSystem
	{
		#region Local Data
		private static FileSystem smShared = new FileSystem();
		#endregion

		#region Properties
		public static FileSystem Shared
		{
			get { return smShared; }
		}

		/// <summary>
		/// Polled by long operations, so that they stop when it is aborted; may be null.
		/// </summary>
		public ExecContext ExecContext { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Deletes the file; false when it could not be deleted.
		/// </summary>
		public bool TryDeleteFile(IUrl url)
		{
			try
			{
				string path = url.ToFileSystemPath();
				if (!File.Exists(path))
					return false;
				File.Delete(path);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		public void DeleteFile(IUrl url)
		{
			File.Delete(url.ToFileSystemPath());
		}

		public void CreateDirectory(IUrl url)
		{
			Directory.CreateDirectory(url.ToFileSystemPath());
		}

		/// <summary>
		/// A stream to read the file; the caller disposes it.
		/// </summary>
		/// <summary>
		/// The files in the folder (and its subfolders when Recursive) whose names match one of the
		/// ';'-separated patterns ("*.png;*.jpg"), in any case, sorted by path.
		/// </summary>
		public UrlList CollectFiles(IUrl folder, string patternList, FileTreeOperation operation)
		{
			string[] patterns = patternList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			List<string> paths = new List<string>();
			foreach (string path in Directory.GetFiles(folder.ToFileSystemPath(), "*", operation == FileTreeOperation.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
			{
				if (ExecContext != null)
					ExecContext.ThrowOnAborted();
				foreach (string pattern in patterns)
					if (Regex.IsMatch(Path.GetFileName(path), "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase))
					{
						paths.Add(path);
						break;
					}
			}
			paths.Sort(StringComparer.OrdinalIgnoreCase);
			UrlList files = new UrlList();
			foreach (string path in paths)
				files.Add(new Url(path));
			return files;
		}

		public byte[] ReadBytesFromDisk(IUrl url)
		{
			return File.ReadAllBytes(url.ToFileSystemPath());
		}

		/// <summary>
		/// Copies the file, replacing the target.
		/// </summary>
		public void CopyFile(IUrl from, IUrl to)
		{
			File.Copy(from.ToFileSystemPath(), to.ToFileSystemPath(), true);
		}

		public Stream MapFile(IUrl url)
		{
			return File.OpenRead(url.ToFileSystemPath());
		}

		/// <summary>
		/// The properties file kept beside a file: its name with ".props" added, in the same folder.
		/// </summary>
		public IUrl GetFilePropertyFile(IUrl url)
		{
			return new Url(url.ToFileSystemPath() + ".props");
		}

		/// <summary>
		/// Opens a package file through the package manager of the FilePackageKit when the program
		/// has it, otherwise as a plain zip container for reading.
		/// </summary>
		public IFilePackage OpenPackage(IUrl url)
		{
			Type manager = typeof(FileSystem).Assembly.GetType("TELTATRO.FilePackageKit.FilePackageManager");
			if (manager != null)
			{
				object shared = manager.GetMethod("GetShared").Invoke(null, null);
				return (IFilePackage)shared.GetType().GetMethod("OpenPackage", new Type[] { typeof(IUrl) }).Invoke(shared, new object[] { url });
			}
			return new ZipPackage(ZipFile.OpenRead(url.ToFileSystemPath()));
		}
		#endregion

		#region Helper Classes
		private class ZipPackage : IFilePackage
		{
			private ZipArchive mArchive;

			public ZipPackage(ZipArchive archive)
			{
				mArchive = archive;
			}

			public bool DoesFileExist(IUrl relative)
			{
				return mArchive.GetEntry(relative.ToString().TrimStart('/')) != null;
			}

			public void Dispose()
			{
				mArchive.Dispose();
			}
		}
		#endregion
	}
}
