/*
 * Reduces the seed, then runs a switch-driven state loop whose outcome decides what happens before
 * the key is handed to lyaweq.xrnsfi. One outcome forwards at once, and another XORs the seed
 * first. The remaining paths run a second loop that may return early. Every state and constant
 * comes from lyawix.bsyjqw or lyawgf.ahpvsr lookups, so the path taken depends on what those
 * return.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawep
		{
			internal static void kxlmho(ulong seed, string licenseKey, lyawhb product)
			{
				int hash = 0;
				// The seed is cut to a remainder here, so every later comparison and the forwarded
				// seed use this reduced value.
				seed %= (ulong)lyawix.bsyjqw(937);
				int state = lyawgf.ahpvsr(97);
				int outcome = 0;
				// Each pass XORs state with one lookup value before switching, so a value assigned
				// in a case is the pre-XOR form of the next label; default resets to the start,
				// and the loop ends only when outcome becomes 1, 2 or 3.
				while (outcome == 0)
				{
					state ^= lyawix.bsyjqw(523);
					switch (state)
					{
					case -159:
						if (seed >= (ulong)lyawix.bsyjqw(938))
						{
							outcome = 1;
						}
						else
						{
							state = -4;
						}
						break;
					case -158:
						state = -3;
						break;
					case -157:
						if (seed % (ulong)lyawix.bsyjqw(607) >= (ulong)lyawix.bsyjqw(37))
						{
							outcome = 3;
						}
						else
						{
							state = lyawgf.ahpvsr(98);
						}
						break;
					case -156:
						outcome = 2;
						break;
					default:
						state = lyawgf.ahpvsr(97);
						break;
					}
				}
				// Outcome 1 skips straight to lyaweq; outcome 2 XORs seed first; outcomes 2 and 3
				// then run the loop below, where case 155 returns without forwarding.
				if (outcome != 1)
				{
					if (outcome == 2)
					{
						seed ^= (ulong)lyawix.bsyjqw(939);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(940);
					int step = lyawix.bsyjqw(37);
					bool proceed = false;
					while (!proceed)
					{
						step ^= lyawix.bsyjqw(638);
						switch (step)
						{
						case 152:
							step = 14;
							break;
						case 153:
							if ((hash.ToString() + lyawiw.bsyjqt(45919)).ToArray().Count() >= lyawix.bsyjqw(3))
							{
								proceed = true;
							}
							else
							{
								step = 13;
							}
							break;
						case 154:
							// hash is only set here, from the formatted remainder, and case 153
							// tests the length of its text plus a fixed string.
							hash = remainder.ToString(lyawiw.bsyjqt(45910)).GetHashCode();
							step = 15;
							break;
						case 155:
							return;
						default:
							step = lyawix.bsyjqw(37);
							break;
						}
					}
				}
				lyaweq.xrnsfi(seed, licenseKey, product);
			}
		}
}
