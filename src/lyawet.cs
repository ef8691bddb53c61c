/*
 * Follows the same pattern with its own lookup constants. It reduces the seed, conditionally XORs
 * it, and formats a remainder. A state loop then either returns lyawix.bsyjqw(1) != 0 or exits to
 * lyaweu.xdkami. Seeds at or above the bound go to lyaweu without entering the loop, carrying the
 * reduced value.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawet
		{
			internal static bool dvgtqm(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// Reduction comes first, so both the bound test and the modulo test below see
				// values smaller than this modulus.
				seed %= (ulong)lyawix.bsyjqw(945);
				if ((decimal)seed < lyawix.bsyjqw(946))
				{
					if (seed % (ulong)lyawix.bsyjqw(470) < (ulong)lyawix.bsyjqw(95))
					{
						seed ^= (ulong)lyawix.bsyjqw(947);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(948);
					int branch = lyawix.bsyjqw(12);
					int state = -14;
					bool passed = false;
					while (!passed)
					{
						// The outer state is XORed per pass, and the default branch sends state
						// back to a fixed lookup value, so unknown states re-enter the cycle
						// instead of ending it.
						state ^= lyawix.bsyjqw(535);
						switch (state)
						{
						case -149:
							switch (branch)
							{
							case 155:
								// Case 156 measures this text, so it must run before that test for
								// the length to include the digits.
								text = remainder.ToString(lyawiw.bsyjqt(44128));
								branch = 12 ^ lyawix.bsyjqw(461);
								state = lyawhe.heedug(127);
								break;
							case 156:
								if ((text + lyawiw.bsyjqt(44130)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = 14 ^ lyawix.bsyjqw(461);
									state = lyawhe.heedug(127);
								}
								break;
							case 157:
								branch = lyawix.bsyjqw(36) ^ lyawix.bsyjqw(461);
								state = lyawhe.heedug(127);
								break;
							case 158:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = -15;
								break;
							}
							break;
						case -148:
							state = -16;
							break;
						case -147:
							branch = lyawix.bsyjqw(12);
							state = -14;
							break;
						case -146:
							branch ^= lyawix.bsyjqw(461);
							state = lyawhe.heedug(127);
							break;
						default:
							state = lyawhe.heedug(127);
							break;
						}
					}
				}
				return lyaweu.xdkami(seed, licenseKey, product);
			}
		}
}
