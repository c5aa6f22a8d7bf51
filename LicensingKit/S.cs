/*
 * Forwards localized string lookups to StringManager keyed by typeof(S), passing each numeric id
 * with its default text.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.LicensingKit
{
	internal abstract class S : StringManager
	{
		public static string Get(int id, string s)
		{
			return Get(typeof(S), id, s);
		}
		public static string Get(StringList langs, int id, string s)
		{
			return Get(langs, typeof(S), id, s);
		}
		public static string GetSL(int id, string s)
		{
			return GetSL(typeof(S), id, s);
		}
	}
}
