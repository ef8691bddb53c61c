/*
 * Follows dsjoux in the chain and hands off to dsjouz.ucbpvj. seed is cut by a modulus, a first
 * loop chooses between forwarding, a plain exit and an XOR exit, and a second loop computes a hash
 * from the remainder and either forwards or returns the lkbdvi(1) test.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjouy
	{
		internal static bool jookeh(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(184);
			bool scramble = false;
			bool ready = false;
			// Start and reset states come from dsjpdj.paagiq rather than literals, and both loops
			// here use the same XOR key from lkbdvi(977).
			int state = dsjpdj.paagiq(90);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(977);
				switch (state)
				{
				case -105:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(185))
					{
						return dsjouz.ucbpvj(seed, licenseKey, context, out message);
					}
					state = -23;
					break;
				case -104:
					state = -24;
					break;
				case -103:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(186) >= (ulong)(long)dsjpgh.lkbdvi(15))
					{
						ready = true;
						break;
					}
					state = dsjpdj.paagiq(76);
					break;
				case -102:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpdj.paagiq(90);
					break;
				}
			}
			if (scramble)
			{
				// This XOR value, lkbdvi(177), is the same one dsjouw.qulxxu uses.
				seed ^= (ulong)dsjpgh.lkbdvi(177);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(187);
			state = dsjpew.wtkpsx(106);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(977);
				switch (state)
				{
				case -105:
					state = -25;
					break;
				case -104:
					message = string.Format(dsjpgg.lkbdvf(16623), seed);
					state = dsjpew.wtkpsx(110);
					break;
				case -103:
					hash = remainder.ToString(dsjpgg.lkbdvf(16638)).GetHashCode();
					state = -22;
					break;
				case -102:
					// The seed passed on here may include the optional XOR, whereas the first
					// loop's hand-off passes it merely reduced.
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16632)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjouz.ucbpvj(seed, licenseKey, context, out message);
					}
					state = -24;
					break;
				case -101:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = -20;
					break;
				case -100:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpew.wtkpsx(106);
					break;
				}
			}
		}
	}
}
