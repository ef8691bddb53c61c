/*
 * Follows the same stage pattern with its own constants. The seed is reduced, maybe XORed, and its
 * remainder formatted. A state loop then returns lyawix.bsyjqw(1) != 0 or exits to lyawfa.wqaaii
 * with the current seed. The starting state and the jump targets come from lyawhz.sdflly lookups,
 * so the route depends on those values.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawez
		{
			internal static bool jynxyi(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// Reducing here keeps the seed under this modulus for the tests and for lyawfa.
				seed %= (ulong)lyawix.bsyjqw(969);
				if ((decimal)seed < lyawix.bsyjqw(381))
				{
					if (seed % (ulong)lyawix.bsyjqw(128) < (ulong)lyawix.bsyjqw(379))
					{
						seed ^= (ulong)lyawix.bsyjqw(970);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(971);
					int branch = lyawix.bsyjqw(3);
					int state = lyawhz.sdflly(105);
					bool passed = false;
					while (!passed)
					{
						// Each pass XORs state before matching; unmatched states in the inner or
						// outer default re-enter the cycle rather than exiting it.
						state ^= lyawix.bsyjqw(1087);
						switch (state)
						{
						case -155:
							switch (branch)
							{
							case 148:
								text = remainder.ToString(lyawiw.bsyjqt(45996));
								branch = 1 ^ lyawix.bsyjqw(1083);
								state = lyawhz.sdflly(124);
								break;
							case 149:
								branch = lyawix.bsyjqw(4) ^ lyawix.bsyjqw(1083);
								state = lyawhz.sdflly(124);
								break;
							case 150:
								// If case 148 has not yet set text, only the fixed string is
								// counted; reaching the lookup length ends the loop.
								if ((text + lyawiw.bsyjqt(45998)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = 0 ^ lyawix.bsyjqw(1083);
									state = lyawhz.sdflly(124);
								}
								break;
							case 151:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = -13;
								break;
							}
							break;
						case -154:
							branch = lyawix.bsyjqw(3);
							state = lyawhz.sdflly(105);
							break;
						case -153:
							state = -14;
							break;
						case -152:
							branch ^= lyawix.bsyjqw(1083);
							state = lyawhz.sdflly(124);
							break;
						default:
							state = lyawhz.sdflly(124);
							break;
						}
					}
				}
				return lyawfa.wqaaii(seed, licenseKey, product);
			}
		}
}
