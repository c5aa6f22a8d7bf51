/*
 * Static lookups pass typeof(DialogStrings) to the StringManager helpers, so code in this kit gets
 * localized text by numeric id, with the given string as the fallback.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit {
  internal abstract class DialogStrings : StringManager {

    // Constructor
    //
    protected DialogStrings() {
    }

    // Accessor shortcuts
    //
    public static string Get(int id, string s) {
      return TELTATRO.CoreKit.StringManager.Get(typeof(DialogStrings), id, s);
    }
    /// <summary>
    /// Same lookup, but against the given language list.
    /// </summary>
    public static string Get(StringList langs, int id, string s) {
      return TELTATRO.CoreKit.StringManager.Get(langs, typeof(DialogStrings), id, s);
    }
    public static string GetSL(int id, string s) {
      return TELTATRO.CoreKit.StringManager.GetSL(typeof(DialogStrings), id, s);
    }
  }
}
