/*
 * Takes seed through the same steps as the earlier links and passes it to dsjouw.qulxxu when a
 * threshold or length test holds. The first loop can end only by ready or by that hand-off, while
 * the second has no exit but return.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjouv
	{
		internal static bool qbarsc(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(169);
			bool scramble = false;
			bool ready = false;
			int state = dsjpgh.lkbdvi(480);
			while (!ready)
			{
				// Each pass applies this key before dispatch, so the literal states stored below
				// are matched only after XOR.
				state ^= dsjpgh.lkbdvi(559);
				switch (state)
				{
				case 110:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(171) >= (ulong)(long)dsjpgh.lkbdvi(16))
					{
						ready = true;
						break;
					}
					state = dsjpgh.lkbdvi(1072);
					break;
				case 111:
					state = 4;
					break;
				case 112:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(170))
					{
						return dsjouw.qulxxu(seed, licenseKey, context, out message);
					}
					state = 5;
					break;
				case 113:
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
				seed ^= (ulong)dsjpgh.lkbdvi(172);
			}
			// Remainder is taken after the optional XOR, so one input seed can give two remainders
			// depending on which case ended the first loop.
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(173);
			state = dsjpgh.lkbdvi(2);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(542);
				switch (state)
				{
				case 117:
					message = string.Format(dsjpgg.lkbdvf(16581), seed);
					state = dsjpgh.lkbdvi(15);
					break;
				case 118:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = 11;
					break;
				case 119:
					hash = remainder.ToString(dsjpgg.lkbdvf(16597)).GetHashCode();
					state = 8;
					break;
				case 120:
					state = 9;
					break;
				case 121:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16599)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjouw.qulxxu(seed, licenseKey, context, out message);
					}
					state = 4;
					break;
				case 122:
					// message keeps its last value here, null if the formatting case never ran.
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(2);
					break;
				}
			}
		}
	}
}
