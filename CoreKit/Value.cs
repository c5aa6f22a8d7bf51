using System;
using System.Globalization;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Values kept as text the same way in every culture.
	/// </summary>
	public static class Value
	{
		#region Public Functions
		public static string GetStringValue(DateTime value)
		{
			return value.ToString("o", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A bool, or the text "true"/"1" in any case; false for anything else and for null.
		/// </summary>
		public static bool GetBooleanValue(object value)
		{
			if (value is bool)
				return (bool)value;
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			return string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) || text == "1";
		}

		/// <summary>
		/// The date in the text, or def when the text is not a date.
		/// </summary>
		public static DateTime GetDateTimeValue(string value, DateTime def)
		{
			DateTime result;
			if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out result))
				return result;
			return def;
		}

		/// <summary>
		/// The number in the text, or def when the text is not a number.
		/// </summary>
		public static float GetFloatValue(string value, float def)
		{
			float result;
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
				return result;
			return def;
		}
		#endregion
	}
}
