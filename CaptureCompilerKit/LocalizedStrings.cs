/*
 * Each overload forwards to the StringManager method of the same name, passing
 * typeof(LocalizedStrings) as the type argument.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureCompilerKit {
  abstract class LocalizedStrings : StringManager {
    public static string Get(int id, string s) {
      return Get(typeof(LocalizedStrings), id, s);
    }
    public static string Get(StringList langs, int id, string s) {
      return Get(langs, typeof(LocalizedStrings), id, s);
    }
    public static string GetSL(int id, string s) {
      return GetSL(typeof(LocalizedStrings), id, s);
    }
  }
}
