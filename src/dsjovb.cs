/*
 * Links dsjova to dsjovc.disibg. sipgdz reduces seed and runs a first loop that forwards, stops,
 * or stops with the XOR flag set. It then computes remainder and loops until a case forwards again
 * or returns.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjovb
	{
		internal static bool sipgdz(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(198);
			bool scramble = false;
			bool ready = false;
			int state = dsjpgh.lkbdvi(466);
			while (!ready)
			{
				// The two loops use different keys (lkbdvi(870) here, lkbdvi(822) below), so one
				// stored state can select different cases in each loop.
				state ^= dsjpgh.lkbdvi(870);
				switch (state)
				{
				case 113:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(200) >= (ulong)(long)dsjpgh.lkbdvi(16))
					{
						ready = true;
						break;
					}
					state = 25;
					break;
				case 114:
					state = dsjpgh.lkbdvi(639);
					break;
				case 115:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(199))
					{
						return dsjovc.disibg(seed, licenseKey, context, out message);
					}
					state = 28;
					break;
				case 116:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(466);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(201);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(202);
			state = dsjpew.wtkpsx(116);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(822);
				switch (state)
				{
				case -110:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = -31;
					break;
				case -109:
					// message holds the seed after reduction and any XOR, formatted by a string
					// from lkbdvf.
					message = string.Format(dsjpgg.lkbdvf(17186), seed);
					state = -28;
					break;
				case -108:
					state = -30;
					break;
				case -107:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17231)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjovc.disibg(seed, licenseKey, context, out message);
					}
					state = -27;
					break;
				case -106:
					hash = remainder.ToString(dsjpgg.lkbdvf(17220)).GetHashCode();
					state = dsjpfb.lltonx(81);
					break;
				case -105:
					// licenseKey and context play no part in this return; they only travel to the
					// next link.
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpew.wtkpsx(116);
					break;
				}
			}
		}
	}
}
