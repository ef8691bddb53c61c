/*
 * Reduces the seed with table-driven modular arithmetic to decide whether to run
 * LicenseProbeCheck.Check; on the remaining path it returns a fixed value without looking at the
 * key.
 */
#nullable enable
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseProbe
    {
		internal static bool Probe(ulong seed, string? key, LicensedProduct product)
		{
			seed %= (ulong)(long)IntTable.Get(1033);
			if ((decimal)seed >= IntTable.Get(1034))
			{
				return LicenseProbeCheck.Check(seed, key, product);
			}
			if (seed % (ulong)(long)IntTable.Get(739) < (ulong)(long)IntTable.Get(1035))
			{
				seed ^= (ulong)IntTable.Get(1036);
			}
			ulong reduced = seed % (ulong)(long)IntTable.Get(1037);
			string text = reduced.ToString(TextTable.Get(16838));
			// Counts characters of the formatted remainder plus a fixed suffix against a table
			// threshold.
			if (string.Concat(text, TextTable.Get(16859)).ToArray().Count() >= IntTable.Get(3))
			{
				return LicenseProbeCheck.Check(seed, key, product);
			}
			return IntTable.Get(1) != 0;
		}
    }
}
