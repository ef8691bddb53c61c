/*
 * Repeats the two-loop step of dsjous with its own moduli, XOR keys and format strings, forwarding
 * to dsjouu.vmhxrj. message stays null unless the formatting case runs or the forwarded call sets
 * it.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions
{
	internal static class dsjout
	{
		internal static bool dlbkan(ulong seed, string? licenseKey, dsjpek context, out string? message)
		{
			message = null;
			int hash = default(int);
			seed %= (ulong)(long)dsjpgh.lkbdvi(160);
			bool scramble = false;
			bool ready = false;
			int state = dsjpgh.lkbdvi(14);
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1008);
				switch (state)
				{
				case 112:
					if (seed >= (ulong)(long)dsjpgh.lkbdvi(161))
					{
						return dsjouu.vmhxrj(seed, licenseKey, context, out message);
					}
					state = 4;
					break;
				case 113:
					// Ending the loop here leaves scramble false, so seed keeps its reduced value.
					// A seed at or above the threshold in case 112 returns before reaching the XOR
					// step.
					if (seed % (ulong)(long)dsjpgh.lkbdvi(162) >= (ulong)(long)dsjpgh.lkbdvi(13))
					{
						ready = true;
						break;
					}
					state = 6;
					break;
				case 114:
					state = dsjpgh.lkbdvi(15);
					break;
				case 115:
					scramble = true;
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(14);
					break;
				}
			}
			if (scramble)
			{
				seed ^= (ulong)dsjpgh.lkbdvi(163);
			}
			ulong remainder = seed % (ulong)(long)dsjpgh.lkbdvi(164);
			state = dsjpgh.lkbdvi(1021);
			while (true)
			{
				state ^= dsjpgh.lkbdvi(470);
				switch (state)
				{
				case 116:
					state = 24;
					break;
				case 117:
					hash = remainder.ToString(dsjpgg.lkbdvf(16504)).GetHashCode();
					state = 27;
					break;
				case 118:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					state = dsjpgh.lkbdvi(475);
					break;
				case 119:
					// Counting the chars of the hash text plus a suffix only tests string length.
					// If this case runs before the hashing case, hash is still 0.
					if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(16499)))) >= dsjpgh.lkbdvi(3))
					{
						return dsjouu.vmhxrj(seed, licenseKey, context, out message);
					}
					state = 20;
					break;
				case 120:
					message = string.Format(dsjpgg.lkbdvf(16520), seed);
					state = 26;
					break;
				case 121:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					state = dsjpgh.lkbdvi(1021);
					break;
				}
			}
		}
	}
}
