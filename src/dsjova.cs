/*
 * Passes seed on to dsjovb.sipgdz when one of its tests holds, after the usual modulus cut and
 * optional XOR. Otherwise the second loop ends with the bool from lkbdvi(1) and the message it
 * formatted, if any.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjova
	{
		internal static bool qjpxiv(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(193);
			bool scramble = false;
			bool ready = false;
			int state = dsjpgh.lkbdvi(37);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(512);
				switch (state)
				{
				// This case only redirects: the stored 3 is XORed with lkbdvi(512) before the next
				// match.
				case 119:
					state = 3;
					break;
				case 120:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(194))
					{
						return dsjovb.sipgdz(seed, licenseKey, context, out message);
					}
					state = 13;
					break;
				case 121:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(195) >= (ulong)(long)dsjpgh.lkbdvi(13))
					{
						ready = true;
						break;
					}
					state = dsjpgh.lkbdvi(1070);
					break;
				case 122:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(37);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(196);
			}
			// remainder is computed once and later hashed through a format string, so changing
			// either modulus or format changes hash.
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(197);
			state = dsjpdj.paagiq(85);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(411);
				switch (state)
				{
				case -118:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = -26;
					break;
				case -117:
					// The length of the hash text plus suffix decides the hand-off; a negative
					// hash adds one char for its minus sign.
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16624)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjovb.sipgdz(seed, licenseKey, context, out message);
					}
					state = dsjpdj.paagiq(90);
					break;
				case -116:
					state = -27;
					break;
				case -115:
					hash = remainder.ToString(dsjpgg.lkbdvf(17161)).GetHashCode();
					state = -30;
					break;
				case -114:
					message = string.Format(dsjpgg.lkbdvf(17163), seed);
					state = -29;
					break;
				case -113:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpdj.paagiq(85);
					break;
				}
			}
		}
	}
}
