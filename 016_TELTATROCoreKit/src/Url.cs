using System;
using System.IO;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A location given as text. "common:" names the shared data folder, "resources:" the files that
	/// ship beside the program; anything else is a file path or a web address kept as it is.
	/// </summary>
	public class Url : IUrl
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
		#endregion

		#region Constructors
		public Url(string text)
		{
			mText = text ?? "";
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

		public Url ToUrl()
		{
			return this;
		}

		public bool DoesFileExist()
		{
			return File.Exists(ToFileSystemPath());
		}

		public override string ToString()
		{
			return mText;
		}
		#endregion

		#region Helper Functions
		private static string Combine(string folder, string relative)
		{
			return Path.Combine(folder, relative.TrimStart('/', '\\').Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar));
		}
		#endregion
	}
}
