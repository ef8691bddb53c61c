/*
 * Sends seed on to dsjovd.xikgme or finishes the call itself. After a modulus cut, the first loop
 * chooses between forward, plain stop and XOR stop. The second loop formats message, hashes
 * remainder, and forwards or returns the lkbdvi(1) test.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjovc
	{
		internal static bool disibg(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			// The first loop's tests see seed below this modulus whenever the modulus is positive,
			// since the cut happens before both loops.
			seed %= (ulong)(long)dsjpgh.lkbdvi(203);
			bool scramble = false;
			bool ready = false;
			int state = dsjpgh.lkbdvi(0);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(512);
				switch (state)
				{
				case 117:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(204))
					{
						return dsjovd.xikgme(seed, licenseKey, context, out message);
					}
					state = 3;
					break;
				case 118:
					state = 2;
					break;
				case 119:
					// Unlike the threshold case, this exit keeps the method running, so seed still
					// goes through remainder and the second loop.
					if (seed % (ulong)(long)dsjpgh.lkbdvi(205) >= (ulong)(long)dsjpgh.lkbdvi(37))
					{
						ready = true;
						break;
					}
					state = dsjpgh.lkbdvi(37);
					break;
				case 120:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(0);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(206);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(207);
			state = dsjpgh.lkbdvi(14);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(1073);
				switch (state)
				{
				case 110:
					state = dsjpgh.lkbdvi(1021);
					break;
				case 111:
					message = string.Format(dsjpgg.lkbdvf(17235), seed);
					state = 7;
					break;
				case 112:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = 4;
					break;
				case 113:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17275)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjovd.xikgme(seed, licenseKey, context, out message);
					}
					state = 24;
					break;
				case 114:
					hash = remainder.ToString(dsjpgg.lkbdvf(17264)).GetHashCode();
					state = 6;
					break;
				case 115:
					// Returns the nonzero test of lkbdvi(1), leaving message as last set, which
					// may be null.
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(14);
					break;
				}
			}
		}
	}
}
