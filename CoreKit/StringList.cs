using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A list of strings, e.g. the user interface languages.
	/// </summary>
	public class StringList : List<string>
	{
		#region Public Functions
		/// <summary>
		/// The strings joined by the separator.
		/// </summary>
		public string Save(string separator)
		{
			return string.Join(separator, ToArray());
		}
		#endregion
	}
}
