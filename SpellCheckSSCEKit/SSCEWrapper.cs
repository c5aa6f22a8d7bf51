using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using TELTATRO.CoreKit;

namespace TELTATRO.SpellCheckSSCEKit
{
    /// <summary>
    /// Adds nothing to Exception beyond passing the message to the base constructor.
    /// </summary>
    public class LicensingKeyException : Exception
    {
        public LicensingKeyException(string msg) : base(msg) { }
    }

    /// <summary>
    /// Each overload passes its own type to the matching StringManager lookup, so only the language
    /// list or the SL form differs between them.
    /// </summary>
    internal abstract class SpellCheckStrings : StringManager
    {
        public static string Get(int id, string s) { return Get(typeof(SpellCheckStrings), id, s); }
        public static string Get(StringList langs, int id, string s) { return Get(langs, typeof(SpellCheckStrings), id, s); }
        public static string GetSL(int id, string s) { return GetSL(typeof(SpellCheckStrings), id, s); }
    }

    /// <summary>
    /// Wraps the native SSCE library behind ISpellCheckEngine. InitForLanguage must run before
    /// SpellCheck or Suggest, because those pass mSessionID, which stays 0 until a session is
    /// opened.
    /// </summary>
    public class SSCEWrapper : Controller, TELTATRO.CommonInterfacesKit.ISpellCheckEngine
    {
        // SSCE licence key
        private uint mKey = 0x00000000u;
        /// <summary>
        /// Zero means no session yet. InitForLanguage opens one only while it is zero, so later
        /// calls reuse the same session.
        /// </summary>
        private short mSessionID = 0;
        /// <summary>
        /// Static, so only the first instance in the process sends the key. The flag is set before
        /// the native call runs.
        /// </summary>
        static bool smKeySet = false;

        [DllImport("Resources\\SSCE\\ssce5432.dll", EntryPoint = "SSCE_Suggest")]
        public static extern short SSCE_Suggest(short sid, string word, short depth, byte[] suggestions, int sugsize, short[] scores, short nSugg);

        [DllImport("Resources\\SSCE\\ssce5432.dll", EntryPoint = "SSCE_CheckWord")]
        public static extern short SSCE_CheckWord(short sid, string word, byte[] otherWord, int osize);

        [DllImport("Resources\\SSCE\\ssce5432.dll", EntryPoint = "SSCE_OpenLex")]
        public static extern short SSCE_OpenLex(short sid, string file, int memBudget);

        [DllImport("Resources\\SSCE\\ssce5432.dll", EntryPoint = "SSCE_OpenSession")]
        public static extern short SSCE_OpenSession();

        [DllImport("Resources\\SSCE\\ssce5432.dll", EntryPoint = "SSCE_SetKey")]
        public static extern short SSCE_SetKey(uint key);

        #region constructors

        public SSCEWrapper()
        {
            if (smKeySet == false)
            {
                smKeySet = true;
                SSCE_SetKey(mKey);
            }
        }
        #endregion

        public TELTATRO.CommonInterfacesKit.SpellingError SpellCheck(String word)
        {
            byte[] result = new byte[512];
            short found = SSCE_CheckWord(mSessionID, word, result, 512);
            // Only the return code decides the result: 0 is None and any other value is Error. The
            // word written into the buffer is not read.
            if (found == 0) return TELTATRO.CommonInterfacesKit.SpellingError.None;
            return TELTATRO.CommonInterfacesKit.SpellingError.Error;
        }

        public StringList Suggest(String word)
        {
            short depth   = 100;	
            // This count also sizes the score array, so the engine is told it may fill at most 8
            // scores.
            short maxSugg = 8;		
            byte[] sugg = new byte[2046];
            short[] sScore = new short[maxSugg];
            short found   = SSCE_Suggest(mSessionID, word, depth, sugg, 2046, sScore, maxSugg);
            //sugg now   contains a list of zero terminated words.
            //for example "and\0food\0etc\0" etc. found will now contain 3
            string resultStr = System.Text.Encoding.GetEncoding("Latin1").GetString(sugg);
            StringList result = new StringList();

            // prevC starts as NUL, so a buffer that begins with NUL yields an empty list. For
            // "and\0food\0\0", the loop adds "and", then "food", and the next NUL after a NUL ends
            // it.
            char prevC = '\0';
            StringBuilder tempBuilder = new StringBuilder();
            foreach (char c in resultStr)
            {
                if ((c == '\0') && (prevC == '\0'))
                    break;

                prevC = c;
                if (c == '\0')
                {
                    string suggestion = tempBuilder.ToString();
                    if (suggestion.Length > 0)
                    {
                        result.Add(suggestion);
                    }
                    // A fresh builder keeps each word separate.
                    tempBuilder = new StringBuilder();
                }
                else
                    tempBuilder.Append(c);
            }

            // Characters after the last NUL are never added, so an unterminated final word is
            // dropped.
            return result;
        }

        public void InitForLanguage(String lang)
        {
            //Open session

            if (mSessionID == 0)
            {
                // One attempt, then up to 100 retries while the engine returns 0, each followed by
                // a 100 ms sleep. A session that never opens delays this call about ten seconds.
                mSessionID = SSCE_OpenSession();
                for (int i = 100; mSessionID == 0 && i > 0; i--)
                {
                    mSessionID = SSCE_OpenSession();
                    Thread.Sleep(100);
                }
            }

            //find dictionaries for language and init
            UrlList langDict = XmlKit.XmlLanguageManager.Shared.GetDictionaries(lang);
            // Each dictionary URL for the language becomes a file path and is opened into the same
            // session, with a memory budget of 0.
            foreach (Url dict in langDict)
            {
                String theFile = dict.ToFileSystemPath();
                SSCE_OpenLex(mSessionID, theFile, 0);
            }
        }
    }
}
