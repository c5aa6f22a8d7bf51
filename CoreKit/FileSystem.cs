using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using TELTATRO.FilePackageKit;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// File operations on Urls.
	/// </summary>
	public class FileSystem
	{
		#region Local Data
		private static FileSystem smShared = new FileSystem();
		private string mExcludeFilter = null;
		private string mExcludeFilter2 = null;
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
		/// The files in the folder (and its subfolders when Recursive) whose names match one of the
		/// ';'-separated patterns ("*.png;*.jpg"), in any case, sorted by path.
		/// </summary>
		public UrlList CollectFiles(IUrl folder, string patternList, FileTreeOperation operation)
		{
			List<string> paths = new List<string>();
			foreach (string path in Directory.GetFiles(folder.ToFileSystemPath(), "*", operation == FileTreeOperation.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
			{
				if (ExecContext != null)
					ExecContext.ThrowOnAborted();
				if (Matches(path, patternList))
					paths.Add(path);
			}
			return ToSortedUrls(paths);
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

		/// <summary>
		/// A stream to read the file; the caller disposes it.
		/// </summary>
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
		/// Opens a package file through the package manager; Dispose hands it back.
		/// </summary>
		public IFilePackage OpenPackage(IUrl url)
		{
			return FilePackageManager.GetShared().OpenPackage(url);
		}

		public void MoveFile(IUrl from, IUrl to)
		{
			File.Move(from.ToFileSystemPath(), to.ToFileSystemPath());
		}

		public bool DoesFileExist(IUrl url)
		{
			return File.Exists(url.ToFileSystemPath());
		}

		/// <summary>
		/// True when the file has the ReadOnly attribute.
		/// </summary>
		public bool IsReadOnly(IUrl url)
		{
			return (File.GetAttributes(url.ToFileSystemPath()) & FileAttributes.ReadOnly) != 0;
		}

		/// <summary>
		/// True when the file has the Hidden attribute (under Mono: its name starts with a dot). Whether
		/// the file was collected (false for a file named on its own) does not change the answer.
		/// </summary>
		public bool IsHidden(IUrl url, bool collected = true)
		{
			return (File.GetAttributes(url.ToFileSystemPath()) & FileAttributes.Hidden) != 0;
		}

		/// <summary>
		/// The ';'-separated name patterns that CollectFolders and CollectFiles (with a
		/// HiddenAttributeOperation) leave out; the second filter may be null.
		/// </summary>
		public void SetExcludeFilter(string patternList)
		{
			mExcludeFilter = patternList;
		}

		public void SetExcludeFilter2(string patternList)
		{
			mExcludeFilter2 = patternList;
		}

		/// <summary>
		/// The subfolders of the folder (all below it when Recursive) whose names match, but for
		/// the excluded, sorted by path.
		/// </summary>
		public UrlList CollectFolders(IUrl folder, string patternList, FileTreeOperation operation)
		{
			List<string> paths = new List<string>();
			foreach (string path in Directory.GetDirectories(folder.ToFileSystemPath(), "*", operation == FileTreeOperation.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
				if (Matches(path, patternList) && !IsExcluded(path))
					paths.Add(path);
			return ToSortedUrls(paths);
		}

		/// <summary>
		/// CollectFiles without the files that the exclude filters name.
		/// </summary>
		public UrlList CollectFiles(IUrl folder, string patternList, FileTreeOperation operation, HiddenAttributeOperation hidden)
		{
			UrlList files = CollectFiles(folder, patternList, operation);
			files.RemoveAll(url => IsExcluded(url.ToFileSystemPath()));
			return files;
		}
		#endregion

		#region Helper Functions
		private bool IsExcluded(string path)
		{
			return (mExcludeFilter != null && Matches(path, mExcludeFilter)) || (mExcludeFilter2 != null && Matches(path, mExcludeFilter2));
		}

		private static UrlList ToSortedUrls(List<string> paths)
		{
			paths.Sort(StringComparer.OrdinalIgnoreCase);
			UrlList urls = new UrlList();
			foreach (string path in paths)
				urls.Add(new Url(path));
			return urls;
		}

		private static bool Matches(string path, string patternList)
		{
			foreach (string pattern in patternList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				if (Regex.IsMatch(Path.GetFileName(path), "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase))
					return true;
			return false;
		}
		#endregion
	}
}
