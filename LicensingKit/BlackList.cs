/*
 * Keeps a fixed array of license key strings and reports whether a given key is one of them.
 */
namespace TELTATRO.LicensingKit
{
	public sealed class BlackList
	{
        static string[] smBlacklist = new string[] { @"FL0p0u-1R663F-080T18-Gku9Nh-jMd/6a-E+qHD9-20TiRI-iDqFp+-m5Ua6g-FTPr24-O7tg==",
            @"FL0A04-0n590w-0K031n-ulvHOL-2hHUGU-kkqeNX-3GSrfs-ABsBmP-DhT1/g-hbM54x-NSYg==", 
            @"FL0o0T-9D1L7e-05031y-/JCntX-tdn+qA-EOyUcg-ZV6Ffu-HMQb4Q-ge+spk-ZLLDEA-z5Jg==", 
            @"FL0Y1T-1b8L5H-0G0O1F-9EUqyH-ODS9Hr-5E2Dfb-xQCdFI-EyJYIJ-orkeHw-9fxyWE-nfUA==",
            @"FL0q06-1x5P7k-0d071K-0CezQ6-Sc56Ee-Nsv+2F-tos+Nv-yqQJIq-wnK628-vCttmn-eL/Q==" };

        /// <summary>
        /// Scans the whole array with case-sensitive string equality. It returns true on the first
        /// exact match, and a null key matches no entry.
        /// </summary>
        public static bool IsBlacklisted(string licKey)
        {
            foreach (var item in smBlacklist)
            {
                if (item == licKey)
                    return true;
            }            

            return false;
        }
	}
}
