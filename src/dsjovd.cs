/*
 * Hands seed on to dsjove.ipyewh or settles the call itself, using the same structure as the
 * earlier links. A modulus cut is followed by a first loop that forwards or sets ready, with or
 * without the XOR flag. Then come remainder, hash and a second loop left only by return.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjovd
	{
		internal static bool xikgme(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(208);
			bool scramble = false;
			bool ready = false;
			// Start states here come from dsjpfb.lltonx and dsjpdj.paagiq as well as lkbdvi; each
			// is XORed with lkbdvi(411) before matching.
			int state = dsjpfb.lltonx(88);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(411);
				switch (state)
				{
				case -116:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(209))
					{
						return dsjove.ipyewh(seed, licenseKey, context, out message);
					}
					state = -25;
					break;
				case -115:
					state = dsjpdj.paagiq(85);
					break;
				case -114:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(210) >= (ulong)(long)dsjpgh.lkbdvi(37))
					{
						ready = true;
						break;
					}
					state = -26;
					break;
				case -113:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpfb.lltonx(88);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(211);
			}
			// remainder is fixed before the second loop, so every hashing pass in that loop works
			// from the same value.
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(212);
			state = dsjpgh.lkbdvi(460);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(542);
				switch (state)
				{
				case 106:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17301)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjove.ipyewh(seed, licenseKey, context, out message);
					}
					state = 26;
					break;
				case 107:
					// This is the same reduced, possibly XOR-ed seed the method forwards.
					message = string.Format(dsjpgg.lkbdvf(17298), seed);
					state = 31;
					break;
				case 108:
					hash = remainder.ToString(dsjpgg.lkbdvf(17341)).GetHashCode();
					state = 27;
					break;
				case 109:
					state = dsjpgh.lkbdvi(1051);
					break;
				case 110:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = 30;
					break;
				case 111:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(460);
					break;
				}
			}
		}
	}
}
