/*
 * Reduces seed by a modulus from dsjpgh.lkbdvi, then runs two switch loops driven by an XOR-ed
 * state. The first loop either hands seed, licenseKey and context to dsjout.dlbkan or decides
 * whether seed gets XOR-ed. The second loop leaves only by return: it either hands off again or
 * returns the bool made from dsjpgh.lkbdvi(1).
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjous
	{
		internal static bool xdgthn(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			// Widening through long turns a negative value into a huge unsigned modulus (-1 gives
			// 18446744073709551615), and zero would throw DivideByZeroException.
			seed %= (ulong)(long)dsjpgh.lkbdvi(156);
			bool scramble = false;
			bool ready = false;
			int state = dsjpew.wtkpsx(111);
			while (!ready)
			{
				// The key is applied before dispatch, so a stored state like -13 is matched as -13
				// XOR the key on the next pass. A value that matches no case restarts from the
				// initial state.
				state ^= dsjpgh.lkbdvi(26);
				switch (state)
				{
				case -108:
					state = -16;
					break;
				case -107:
					if (seed % (ulong)(long)dsjpgh.lkbdvi(158) >= (ulong)(long)dsjpgh.lkbdvi(16))
					{
						ready = true;
						break;
					}
					state = -13;
					break;
				case -106:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(157))
					{
						return dsjout.dlbkan(seed, licenseKey, context, out message);
					}
					state = dsjpdw.iutgvx(93);
					break;
				case -105:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpew.wtkpsx(111);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(159);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(37);
			state = dsjpdj.paagiq(87);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(1069);
				switch (state)
				{
				case -102:
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16460)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjout.dlbkan(seed, licenseKey, context, out message);
					}
					state = -4;
					break;
				case -101:
					state = -6;
					break;
				case -100:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = -2;
					break;
				case -99:
					message = string.Format(dsjpgg.lkbdvf(16450), seed);
					state = -3;
					break;
				case -98:
					hash = remainder.ToString(dsjpgg.lkbdvf(16493)).GetHashCode();
					state = dsjpdj.paagiq(83);
					break;
				case -97:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpdj.paagiq(87);
					break;
				}
			}
		}
	}
}
