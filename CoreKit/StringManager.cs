using System;
using System.Globalization;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Base of the kits' string classes. No translations ship, so each string is its fallback text.
	/// </summary>
	public abstract class StringManager
	{
		#region Local Data
		private static StringList smLanguages = null;
		#endregion

		#region Properties
		/// <summary>
		/// The user interface languages: the current one.
		/// </summary>
		public static StringList Languages
		{
			get
			{
				if (smLanguages == null)
					smLanguages = new StringList { CultureInfo.CurrentUICulture.TwoLetterISOLanguageName };
				return smLanguages;
			}
		}
		#endregion

		#region Protected Functions
		protected static string Get(Type owner, int id, string fallback)
		{
			return fallback;
		}

		protected static string Get(StringList languages, Type owner, int id, string fallback)
		{
			return fallback;
		}

		protected static string GetSL(Type owner, int id, string fallback)
		{
			return fallback;
		}
		#endregion
	}
}
