using System;
using System.Globalization;
using Microsoft.Win32;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Reads values below a key of the Windows registry (under Mono, its file-backed emulation).
	/// A key that does not exist reads as empty.
	/// </summary>
	public class ReadOnlyRegistry : IDisposable
	{
		#region Local Data
		protected RegistryKey mKey;
		private bool mOwnsKey;
		#endregion

		#region Constructors
		public ReadOnlyRegistry(RegistryKey key)
			: this(key, false)
		{
		}

		protected ReadOnlyRegistry(RegistryKey key, bool ownsKey)
		{
			mKey = key;
			mOwnsKey = ownsKey;
		}

		public ReadOnlyRegistry(ReadOnlyRegistry parent, string path)
		{
			if (parent != null && parent.mKey != null)
				mKey = parent.mKey.OpenSubKey(SubKeyPath(path));
			mOwnsKey = true;
		}
		#endregion

		#region Properties
		public RegistryKey RootKey
		{
			get { return mKey; }
		}
		#endregion

		#region Public Functions
		public string GetString(string name, string def)
		{
			object value = mKey == null ? null : mKey.GetValue(name);
			return value == null ? def : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Closes the key if this object opened it.
		/// </summary>
		public void Dispose()
		{
			if (mKey != null && mOwnsKey)
				mKey.Close();
			mKey = null;
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Subkey paths are written with '/'; the registry separates them with '\'.
		/// </summary>
		protected static string SubKeyPath(string path)
		{
			return path.Replace('/', '\\');
		}
		#endregion
	}
}
