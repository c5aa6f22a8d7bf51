using System;
using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Named values that dialogs load their controls from and save them to.
	/// A missing name reads as null.
	/// </summary>
	public class PropertyBag
	{
		#region Local Data
		private Dictionary<string, object> mValues = new Dictionary<string, object>();
		private char mDelimiter = '/';
		#endregion

		#region Constructors
		public PropertyBag()
		{
		}

		public PropertyBag(char delimiter)
		{
			mDelimiter = delimiter;
		}
		#endregion

		#region Properties
		public object this[string name]
		{
			get
			{
				object value;
				return mValues.TryGetValue(name, out value) ? value : null;
			}
			set { mValues[name] = value; }
		}

		/// <summary>
		/// The value at the path (its parts joined by the delimiter).
		/// </summary>
		public object this[PropertyPath path]
		{
			get { return this[Join(path)]; }
			set { this[Join(path)] = value; }
		}

		/// <summary>
		/// The names held, in no set order.
		/// </summary>
		public ICollection<string> Keys
		{
			get { return mValues.Keys; }
		}

		public char Delimiter
		{
			get { return mDelimiter; }
		}
		#endregion

		#region Public Functions
		public string GetString(string name)
		{
			return GetString(name, null);
		}

		public string GetString(string name, string def)
		{
			object value = this[name];
			return value == null ? def : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public int GetInt(string name, int def)
		{
			int value;
			return int.TryParse(GetString(name), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : def;
		}

		/// <summary>
		/// True for "true" and "yes", false for "false" and "no" (any case); else def.
		/// </summary>
		public bool GetBoolean(string name, bool def)
		{
			string value = (GetString(name) ?? "").Trim().ToLowerInvariant();
			if (value == "true" || value == "yes")
				return true;
			if (value == "false" || value == "no")
				return false;
			return def;
		}
		#endregion

		#region Helper Functions
		private string Join(PropertyPath path)
		{
			string[] parts = new string[path.Count];
			for (int i = 0; i < parts.Length; i++)
				parts[i] = path[i];
			return string.Join(mDelimiter.ToString(), parts);
		}
		#endregion
	}
}
