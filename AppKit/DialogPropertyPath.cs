using System;
using System.Globalization;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A name in a dialog's property bag; for a sync_a_b control the path a/b.
	/// </summary>
	public class DialogPropertyPath : PropertyPath
	{
		public DialogPropertyPath()
		{
		}

		public DialogPropertyPath(params object[] parts)
		{
			foreach (object part in parts)
				Add(Convert.ToString(part, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Separates the parts of a name.
		/// </summary>
		public const char Delimiter = '/';
	}
}
