/*
 * Sits between dsjouv and dsjoux. qulxxu reduces seed, may forward it to dsjoux.pwkjev from either
 * loop and may XOR it with a value from dsjpgh.lkbdvi. Otherwise it returns the bool built from
 * dsjpgh.lkbdvi(1), with whatever message it formatted.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjouw
	{
		internal static bool qulxxu(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(174);
			bool scramble = false;
			bool ready = false;
			int state = dsjpew.wtkpsx(116);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1068);
				switch (state)
				{
				// Reaching this case with a large enough seed skips the XOR step, so dsjoux
				// receives the seed only reduced.
				case -118:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(175))
					{
						return dsjoux.pwkjev(seed, licenseKey, context, out message);
					}
					state = dsjpfb.lltonx(86);
					break;
				case -117:
					state = -31;
					break;
				case -116:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(176) >= (ulong)(long)dsjpgh.lkbdvi(4))
					{
						ready = true;
						break;
					}
					state = -25;
					break;
				case -115:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpew.wtkpsx(116);
					break;
				}
			}
			if (scramble)
			{
				// dsjouy.jookeh XORs with this same lkbdvi(177) value.
				seed ^= (ulong)dsjpgh.lkbdvi(177);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(178);
			state = dsjpgh.lkbdvi(1072);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(1073);
				switch (state)
				{
				case 108:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = 6;
					break;
				case 109:
					// Hashing the formatted text makes hash depend on the format string from
					// lkbdvf and on string.GetHashCode, not on remainder's numeric value alone.
					hash = remainder.ToString(dsjpgg.lkbdvf(16495)).GetHashCode();
					state = dsjpgh.lkbdvi(15);
					break;
				case 110:
					state = 25;
					break;
				case 111:
					message = string.Format(dsjpgg.lkbdvf(16489), seed);
					state = 27;
					break;
				case 112:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16506)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjoux.pwkjev(seed, licenseKey, context, out message);
					}
					state = 24;
					break;
				case 113:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(1072);
					break;
				}
			}
		}
	}
}
