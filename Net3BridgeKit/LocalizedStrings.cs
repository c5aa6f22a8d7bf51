/*
 * Static wrappers that pass typeof(LocalizedStrings) to StringManager, so each lookup by numeric
 * id uses this type as its key along with the given text.
 */
using TELTATRO.CoreKit;

namespace TELTATRO.Net3BridgeKit {
/// <Summary>
/// Localized strings for the Net3 Bridge Kit.
/// </Summary>

internal abstract class LocalizedStrings:StringManager
   {
   public static string Get (int id, string s) { return StringManager.Get (typeof(LocalizedStrings), id, s); }
   public static string Get (StringList langs, int id, string s) { return StringManager.Get (langs, typeof(LocalizedStrings), id, s); }
   public static string GetSL (int id, string s) { return StringManager.GetSL (typeof(LocalizedStrings), id, s); }
   }
}
