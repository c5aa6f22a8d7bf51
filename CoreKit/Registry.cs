using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Reads and writes values below a key of the current user's registry, creating the key as needed.
	/// Values are kept as invariant text.
	/// </summary>
	public class Registry : ReadOnlyRegistry
	{
		#region Local Data
		private static Registry smShared = null;
		#endregion

		#region Constructors
		public Registry(RegistryKey key)
			: base(key)
		{
		}

		public Registry(Registry parent, string path)
			: base(parent == null || parent.mKey == null ? null : parent.mKey.CreateSubKey(SubKeyPath(path)), true)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// The program's own key: HKCU\Software\Company\ProgramTitle.
		/// </summary>
		public static Registry Shared
		{
			get
			{
				if (smShared == null)
					smShared = CreateApplicationRegistry(GlobalVariables.ProgramTitle);
				return smShared;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// HKCU\Software\Company\root.
		/// </summary>
		public static Registry CreateApplicationRegistry(string root)
		{
			using (Registry user = new Registry(Microsoft.Win32.Registry.CurrentUser))
				return new Registry(user, string.Format("Software/{0}/{1}", GlobalVariables.Company, root));
		}

		public int GetInt(string name, int def)
		{
			int value;
			return int.TryParse(GetString(name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : def;
		}

		/// <summary>
		/// true, True and 1 read as true.
		/// </summary>
		public bool GetBool(string name, bool def)
		{
			string s = GetString(name, null);
			if (string.IsNullOrEmpty(s))
				return def;
			return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
		}

		public DateTime? GetDateTime(string name, DateTime? def)
		{
			DateTime value;
			if (DateTime.TryParse(GetString(name, null), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value))
				return value;
			return def;
		}

		public void Set(string name, string value)
		{
			mKey.SetValue(name, value ?? "");
		}

		public void Set(string name, bool value)
		{
			Set(name, value ? "true" : "false");
		}

		public void Set(string name, int value)
		{
			Set(name, value.ToString(CultureInfo.InvariantCulture));
		}

		public void Set(string name, long value)
		{
			Set(name, value.ToString(CultureInfo.InvariantCulture));
		}

		public void Set(string name, DateTime value)
		{
			Set(name, value.ToString("o", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes every value of the bag under its name.
		/// </summary>
		public void Set(PropertyBag bag)
		{
			Set(bag, null);
		}

		/// <summary>
		/// Writes every value of the bag; names found in valueNames are written under the name they map to.
		/// </summary>
		public void Set(PropertyBag bag, Dictionary<string, string> valueNames)
		{
			foreach (string key in bag.Keys)
			{
				string name;
				if (valueNames == null || !valueNames.TryGetValue(key, out name))
					name = key;
				Set(name, bag.GetString(key, ""));
			}
		}

		/// <summary>
		/// Deletes the value; a missing value is no error.
		/// </summary>
		public void DeleteValue(string name)
		{
			if (mKey != null)
				mKey.DeleteValue(name, false);
		}
		#endregion
	}
}
