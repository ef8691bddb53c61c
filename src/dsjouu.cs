/*
 * Forms the link after dsjout. vmhxrj trims seed, then decides in a first loop whether to forward
 * to dsjouv.qbarsc, stop plainly or mark seed for XOR. It then derives remainder and loops until a
 * case forwards or returns the nonzero test of dsjpgh.lkbdvi(1).
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjouu
	{
		internal static bool vmhxrj(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(165);
			bool scramble = false;
			bool ready = false;
			int state = dsjpfb.lltonx(81);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1074);
				switch (state)
				{
				case -117:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(167) >= (ulong)(long)dsjpgh.lkbdvi(15))
					{
						ready = true;
						break;
					}
					state = -32;
					break;
				case -116:
					state = -30;
					break;
				case -115:
					// A seed at or above this threshold returns here, so the XOR and remainder
					// steps run only after the loop ends through ready.
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(166))
					{
						return dsjouv.qbarsc(seed, licenseKey, context, out message);
					}
					state = dsjpfb.lltonx(88);
					break;
				case -114:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpfb.lltonx(81);
					break;
				}
			}
			if (scramble)
			{
				// The int goes straight to ulong, so a negative value also flips the high bits of
				// seed (-1 flips all 64).
				seed ^= (ulong)dsjpgh.lkbdvi(168);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(36);
			state = dsjpdw.iutgvx(102);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(542);
				switch (state)
				{
				case -116:
					state = -3;
					break;
				case -115:
					hash = remainder.ToString(dsjpgg.lkbdvf(16531)).GetHashCode();
					state = -31;
					break;
				case -114:
					// The seed shown in message is the reduced, possibly XOR-ed value, not the
					// caller's.
					message = string.Format(dsjpgg.lkbdvf(16572), seed);
					state = -2;
					break;
				case -113:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = -32;
					break;
				case -112:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16588)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjouv.qbarsc(seed, licenseKey, context, out message);
					}
					state = -1;
					break;
				case -111:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpdw.iutgvx(102);
					break;
				}
			}
		}
	}
}
