/*
 * Looks up this kit's user interface strings by id; StringManager currently returns each given
 * fallback text.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
	internal abstract class S : StringManager
	{
		public static string Get(int id, string s)
		{
			return Get(typeof(S), id, s);
		}
	}
}
