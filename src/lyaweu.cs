/*
 * Reduces and may XOR the seed, then formats a remainder. A state loop either ends with a direct
 * lyawix.bsyjqw(1) != 0 return or exits to lyawev.shnmvb with the current seed. Seeds not below
 * the bound skip the loop. Branch and state start from lyawgf.ahpvsr lookups, so the starting step
 * depends on those returns.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyaweu
		{
			internal static bool xdkami(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// The forwarded seed is this remainder, possibly XORed at the next step.
				seed %= (ulong)lyawix.bsyjqw(949);
				if ((decimal)seed < lyawix.bsyjqw(950))
				{
					if (seed % (ulong)lyawix.bsyjqw(808) < (ulong)lyawix.bsyjqw(744))
					{
						seed ^= (ulong)lyawix.bsyjqw(951);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(952);
					// Case -146 restores branch and state to these starting values, restarting the
					// inner sequence.
					int branch = lyawgf.ahpvsr(98);
					int state = -20;
					bool passed = false;
					while (!passed)
					{
						// Each pass XORs state before matching, and case -143 XORs branch before
						// the inner switch uses it.
						state ^= lyawix.bsyjqw(1088);
						switch (state)
						{
						case -146:
							branch = lyawgf.ahpvsr(98);
							state = -20;
							break;
						case -145:
							switch (branch)
							{
							case -154:
								// Text is null until case -152 formats the remainder; passing this
								// length check ends the loop and forwards to lyawev.
								if ((text + lyawiw.bsyjqt(44038)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = lyawhz.sdflly(102) ^ lyawix.bsyjqw(1089);
									state = lyawgf.ahpvsr(91);
								}
								break;
							case -153:
								branch = -12 ^ lyawix.bsyjqw(1089);
								state = lyawgf.ahpvsr(91);
								break;
							case -152:
								text = remainder.ToString(lyawiw.bsyjqt(44049));
								branch = -11 ^ lyawix.bsyjqw(1089);
								state = lyawgf.ahpvsr(91);
								break;
							case -151:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = lyawgf.ahpvsr(93);
								break;
							}
							break;
						case -144:
							state = -19;
							break;
						case -143:
							branch ^= lyawix.bsyjqw(1089);
							state = lyawgf.ahpvsr(91);
							break;
						default:
							state = lyawgf.ahpvsr(91);
							break;
						}
					}
				}
				return lyawev.shnmvb(seed, licenseKey, product);
			}
		}
}
