/*
 * Carries seed one link on toward dsjouy.jookeh. After a modulus cut, a first switch loop picks
 * between forwarding, a plain stop and a stop that XORs seed. A second loop hashes the remainder
 * text and either forwards or returns.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjoux
	{
		internal static bool pwkjev(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(179);
			bool scramble = false;
			bool ready = false;
			int state = dsjpgh.lkbdvi(460);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1075);
				switch (state)
				{
				case 114:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(180))
					{
						return dsjouy.jookeh(seed, licenseKey, context, out message);
					}
					state = 28;
					break;
				case 115:
					// When the remainder falls short, state 26 is stored and selects a case only
					// after the next XOR; an unmatched result restarts from the initial state.
					if (seed % (ulong)(long)dsjpgh.lkbdvi(181) >= (ulong)(long)dsjpgh.lkbdvi(18))
					{
						ready = true;
						break;
					}
					state = 26;
					break;
				case 116:
					state = 27;
					break;
				case 117:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(460);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(182);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(183);
			state = dsjpgh.lkbdvi(1072);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(1074);
				switch (state)
				{
				case 115:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = 22;
					break;
				case 116:
					hash = remainder.ToString(dsjpgg.lkbdvf(16536)).GetHashCode();
					state = 27;
					break;
				case 117:
					// The forwarded seed here may already carry the XOR, unlike the hand-off in
					// the first loop.
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16538)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjouy.jookeh(seed, licenseKey, context, out message);
					}
					state = 24;
					break;
				case 118:
					message = string.Format(dsjpgg.lkbdvf(16557), seed);
					state = 29;
					break;
				case 119:
					state = 25;
					break;
				case 120:
					// The result does not depend on licenseKey or context; only the forwarded
					// calls use them.
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(1072);
					break;
				}
			}
		}
	}
}
