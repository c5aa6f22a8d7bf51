using System;
using System.IO;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A location given as text. "common:" names the shared data folder, "resources:" the files that
	/// ship beside the program; anything else is a file path or a web address kept as it is.
	/// </summary>
	public class Url : IUrl, IComparable<Url>
	{
		#region Local Data
		private string mText;
		private static string smCommonFolder = null;
		#endregion

		#region Properties
		/// <summary>
		/// The folder that "common:" names; the machine's common application data folder unless set.
		/// </summary>
		public static string CommonFolder
		{
			get { return smCommonFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
			set { smCommonFolder = value; }
		}

		public static string ResourcesFolder
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources"); }
		}

		/// <summary>
		/// How the file is to be opened ("image", "text", …); null for by its extension.
		/// </summary>
		public string OpenAs { get; set; }

		/// <summary>
		/// Data that travels with the location to the editor that opens it, e.g. a pasted image.
		/// </summary>
		public object Tag { get; set; }

		/// <summary>
		/// The file is a template: the editor opens it as a new untitled document.
		/// </summary>
		public bool OpenAsTemplate { get; set; }

		/// <summary>
		/// The window or frame a hyperlink to this location opens in (e.g. "_blank"); null for the same.
		/// </summary>
		public string Target { get; set; }

		/// <summary>
		/// The title a hyperlink to this location shows; null for none.
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// The file name with its extension.
		/// </summary>
		public string Name
		{
			get { return GetFileName(); }
		}

		/// <summary>
		/// The last part of the text after its last dot, without the dot; "" when it has none.
		/// </summary>
		public string Extension
		{
			get
			{
				string name = GetFileName();
				int dot = name.LastIndexOf('.');
				return dot < 0 ? "" : name.Substring(dot + 1);
			}
		}

		/// <summary>
		/// The ';'-separated extensions of the image files the program reads.
		/// </summary>
		public static string KnownImageFileExtensions
		{
			get { return "bmp;jpg;jpeg;gif;png;tif;tiff"; }
		}

		public bool IsEmpty
		{
			get { return mText.Length == 0; }
		}

		public string NameWithoutExtension
		{
			get
			{
				string name = GetFileName();
				int dot = name.LastIndexOf('.');
				return dot < 0 ? name : name.Substring(0, dot);
			}
		}
		#endregion

		#region Constructors
		public Url(string text)
		{
			mText = text ?? "";
		}

		/// <summary>
		/// The file name.extension in the folder.
		/// </summary>
		public Url(IUrl folder, string name, string extension)
			: this(folder.ToString().TrimEnd('/', '\\') + "/" + name + (string.IsNullOrEmpty(extension) ? "" : "." + extension))
		{
		}

		/// <summary>
		/// The relative location taken in the folder; a rooted one as it is.
		/// </summary>
		public Url(IUrl folder, IUrl relative)
			: this(Path.IsPathRooted(relative.ToString()) || folder == null ? relative.ToString() : folder.ToString().TrimEnd('/', '\\') + "/" + relative.ToString())
		{
		}

		public Url(string text, UrlParseOptions options, UriKind kind)
			: this(text)
		{
		}
		#endregion

		#region Public Functions
		public string ToFileSystemPath()
		{
			if (mText.StartsWith("common:", StringComparison.OrdinalIgnoreCase))
				return Combine(CommonFolder, mText.Substring(7));
			if (mText.StartsWith("resources:", StringComparison.OrdinalIgnoreCase))
				return Combine(ResourcesFolder, mText.Substring(10));
			if (mText.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
				return new Uri(mText).LocalPath;
			return mText;
		}

		/// <summary>
		/// A copy, which SetFileName may change without changing this one.
		/// </summary>
		public Url ToUrl()
		{
			return new Url(mText) { OpenAs = OpenAs, Tag = Tag, OpenAsTemplate = OpenAsTemplate };
		}

		/// <summary>
		/// The location alone, without what travels with it (OpenAs, Tag).
		/// </summary>
		public IUrl ToPathOnly()
		{
			return new Url(mText);
		}

		public IUrl AddFile(string fileName)
		{
			return new Url(this, fileName, null);
		}

		/// <summary>
		/// Gives the file the name (without its own extension), keeping this location's extension.
		/// </summary>
		public void SetFileName(string name)
		{
			string extension = Extension;
			mText = mText.Substring(0, mText.Length - GetFileName().Length) + Path.GetFileNameWithoutExtension(name) + (extension.Length == 0 ? "" : "." + extension);
		}

		public bool DoesFileExist()
		{
			return File.Exists(ToFileSystemPath());
		}

		public bool DoesDirectoryExist()
		{
			return !IsEmpty && Directory.Exists(ToFileSystemPath());
		}

		/// <summary>
		/// True when both name the same file, the case of the letters aside.
		/// </summary>
		public bool EqualsPlainNoCase(IUrl other)
		{
			return other != null && string.Equals(NormalizedPath, other.ToUrl().NormalizedPath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// A new file name with the extension in the temporary folder; the file is not created.
		/// </summary>
		public static Url GenerateTemporary(string extension)
		{
			return new Url(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (string.IsNullOrEmpty(extension) ? "" : "." + extension)));
		}

		public override string ToString()
		{
			return mText;
		}

		/// <summary>
		/// Equal when both name the same file (the full path, in any case on Windows).
		/// </summary>
		public override bool Equals(object obj)
		{
			Url other = obj is IUrl ? ((IUrl)obj).ToUrl() : null;
			return other != null && string.Equals(NormalizedPath, other.NormalizedPath, PathComparison);
		}

		public override int GetHashCode()
		{
			return PathComparison == StringComparison.Ordinal ? NormalizedPath.GetHashCode() : NormalizedPath.ToUpperInvariant().GetHashCode();
		}

		public int CompareTo(Url other)
		{
			return string.Compare(GetFileName(), other == null ? null : other.GetFileName(), StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// True when the extension is one of the ';'-separated list, in any case.
		/// </summary>
		public bool HasExtensionIn(string extensionList)
		{
			string extension = Extension;
			if (extension.Length == 0 || extensionList == null)
				return false;
			foreach (string item in extensionList.Split(';'))
				if (string.Equals(item.Trim().TrimStart('*', '.'), extension, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		/// <summary>
		/// The text after the last '/', '\' or scheme colon.
		/// </summary>
		public string GetFileName()
		{
			int cut = mText.LastIndexOfAny(new char[] { '/', '\\', ':' });
			return mText.Substring(cut + 1);
		}

		/// <summary>
		/// The folder that holds this location, ending without a separator.
		/// </summary>
		public IUrl ToFolder()
		{
			int cut = mText.LastIndexOfAny(new char[] { '/', '\\' });
			if (cut < 0)
				cut = mText.IndexOf(':') + 1;
			return new Url(mText.Substring(0, Math.Max(cut, 0)));
		}

		/// <summary>
		/// This location relative to the folder, with '/' separators; the whole text when it lies outside.
		/// </summary>
		public IUrl ToRelative(IUrl folder)
		{
			string root = folder.ToFileSystemPath().TrimEnd('/', '\\');
			string path = ToFileSystemPath();
			if (root.Length > 0 && path.StartsWith(root, StringComparison.OrdinalIgnoreCase) && path.Length > root.Length)
				return new Url(path.Substring(root.Length + 1).Replace('\\', '/'));
			return new Url(path.Replace('\\', '/'));
		}

		/// <summary>
		/// The file name.extension in this folder.
		/// </summary>
		public IUrl AddFile(string name, string extension)
		{
			return new Url(this, name, extension);
		}

		/// <summary>
		/// The folder of that name in this folder.
		/// </summary>
		public IUrl AddFolder(string name)
		{
			return new Url(this, name, null);
		}

		/// <summary>
		/// The location as the user reads it: the file path.
		/// </summary>
		public string ToUIString()
		{
			return ToFileSystemPath();
		}

		public Uri ToSystemUri()
		{
			return new Uri(Path.GetFullPath(ToFileSystemPath()));
		}

		/// <summary>
		/// "bmp;png" gives "*.bmp;*.png".
		/// </summary>
		public static string ExtensionListToPatternList(string extensionList)
		{
			string[] items = extensionList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < items.Length; i++)
				items[i] = "*." + items[i].Trim();
			return string.Join(";", items);
		}
		#endregion

		#region Helper Functions
		private string NormalizedPath
		{
			get
			{
				string path = ToFileSystemPath();
				try
				{
					return Path.GetFullPath(path).Replace('\\', '/');
				}
				catch (Exception)
				{
					return path;
				}
			}
		}

		private static StringComparison PathComparison
		{
			get { return Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal; }
		}

		private static string Combine(string folder, string relative)
		{
			return Path.Combine(folder, relative.TrimStart('/', '\\').Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar));
		}
		#endregion
	}
}
