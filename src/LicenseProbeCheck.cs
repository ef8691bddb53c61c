/*
 * Adds the current millisecond to the seed, formats it with the key, and compares the result with
 * another formatting of the seed to set the shared tripped flag. Nothing here clears tripped;
 * untripped calls return LicenseManager.CoversUpdate.
 */
#nullable enable
using System;
using System.ComponentModel;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseProbeCheck
    {
        internal static bool tripped;

		internal static bool Check(ulong seed, string? key, LicensedProduct product)
		{
			seed += (ulong)DateTime.Now.Millisecond;
			string text = seed.ToString() + string.Format(TextTable.Get(16433), key, seed.GetHashCode());
			if (!tripped)
			{
				tripped = text == seed.ToString(TextTable.Get(16415));
			}
			if (tripped)
			{
				string hashText = string.Format(TextTable.Get(16413), seed.GetHashCode());
				hashText.Substring(IntTable.Get(1), hashText.Length - IntTable.Get(0));
				return IntTable.Get(0) != 0;
			}
			return LicenseManager.CoversUpdate(key, product);
		}
    }
}
