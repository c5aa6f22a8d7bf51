using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A path of names, e.g. a registry subkey below Software.
	/// </summary>
	public class PropertyPath
	{
		#region Local Data
		private List<string> mParts;
		#endregion

		#region Constructors
		public PropertyPath(params string[] parts)
		{
			mParts = new List<string>(parts ?? new string[0]);
		}
		#endregion

		#region Properties
		public int Count
		{
			get { return mParts.Count; }
		}

		public string this[int index]
		{
			get { return mParts[index]; }
		}
		#endregion

		#region Public Functions
		public void Add(string part)
		{
			mParts.Add(part);
		}

		/// <summary>
		/// The part at the index, null past the end.
		/// </summary>
		public string TryGetAt(int index)
		{
			return index >= 0 && index < mParts.Count ? mParts[index] : null;
		}

		public override bool Equals(object obj)
		{
			PropertyPath other = obj as PropertyPath;
			return other != null && other.ToString() == ToString();
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			return string.Join("/", mParts);
		}
		#endregion
	}
}
