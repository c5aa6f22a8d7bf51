using System;
using System.Configuration;
using System.IO;
using TELTATRO.CoreKit;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// The languages the program knows of, and the spelling dictionaries that serve each.
	/// </summary>
	public class XmlLanguageManager
	{
		#region Local Data
		private static XmlLanguageManager smShared = null;
		#endregion

		#region Properties
		public static XmlLanguageManager Shared
		{
			get
			{
				if (smShared == null)
					smShared = new XmlLanguageManager();
				return smShared;
			}
		}

		/// <summary>
		/// The folder of the machine's Hunspell dictionaries (setting SpellCheckDictionaryFolder).
		/// </summary>
		private static string DictionaryFolder
		{
			get { return ConfigurationManager.AppSettings["SpellCheckDictionaryFolder"] ?? "/usr/share/hunspell"; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The dictionaries of the language ("en-US", or "en" for every English one): the .dic files
		/// of the dictionary folder named after it (en_US.dic). Empty when there is none.
		/// </summary>
		public UrlList GetDictionaries(string lang)
		{
			UrlList list = new UrlList();
			string name = (lang ?? "").Replace('-', '_');
			if (name.Length == 0 || !Directory.Exists(DictionaryFolder))
				return list;
			string[] files = Directory.GetFiles(DictionaryFolder, "*.dic");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
			{
				string dict = Path.GetFileNameWithoutExtension(file);
				if (string.Equals(dict, name, StringComparison.OrdinalIgnoreCase)
					|| dict.StartsWith(name + "_", StringComparison.OrdinalIgnoreCase))
					list.AddUnique(new Url(file));
			}
			return list;
		}
		#endregion
	}
}
