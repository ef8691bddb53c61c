/*
 * Continues the chain toward dsjova.qjpxiv with the same shape: a modulus cut and a first loop
 * ending by forward, plain exit or XOR exit. Then come remainder, hash and a second loop that
 * leaves only by forwarding or by returning the lkbdvi(1) test.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjouz
	{
		internal static bool ucbpvj(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(188);
			bool scramble = false;
			bool ready = false;
			// Starts from lkbdvi(480) with key lkbdvi(559), the same pair dsjouv.qbarsc uses, so
			// the first dispatched state equals that method's.
			int state = dsjpgh.lkbdvi(480);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(559);
				switch (state)
				{
				case 111:
					state = dsjpgh.lkbdvi(13);
					break;
				case 112:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(189))
					{
						return dsjova.qjpxiv(seed, licenseKey, context, out message);
					}
					state = 26;
					break;
				case 113:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(190) >= (ulong)(long)dsjpgh.lkbdvi(37))
					{
						// A plain stop keeps seed as reduced; the scramble case is the only path
						// to the XOR.
						ready = true;
						break;
					}
					state = 25;
					break;
				case 114:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(480);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(191);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(192);
			state = dsjpgh.lkbdvi(1070);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(1073);
				switch (state)
				{
				case 117:
					state = 2;
					break;
				case 118:
					// message stays null if this case never runs before the return.
					message = string.Format(dsjpgg.lkbdvf(17178), seed);
					state = 0;
					break;
				case 119:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = 13;
					break;
				case 120:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17189)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjova.qjpxiv(seed, licenseKey, context, out message);
					}
					state = 1;
					break;
				case 121:
					hash = remainder.ToString(dsjpgg.lkbdvf(17229)).GetHashCode();
					state = dsjpgh.lkbdvi(1046);
					break;
				case 122:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(1070);
					break;
				}
			}
		}
	}
}
