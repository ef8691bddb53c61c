/*
 * Narrows the seed, optionally XORs it, and formats a remainder. A state loop then returns
 * lyawix.bsyjqw(1) != 0 from case 155, or exits and passes the seed, key and product to
 * lyawew.xluvpd. A seed not under the bound goes straight to lyawew.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawev
		{
			internal static bool shnmvb(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// The bound check uses the already reduced seed, so the branch depends only on
				// this remainder.
				seed %= (ulong)lyawix.bsyjqw(953);
				if ((decimal)seed < lyawix.bsyjqw(31))
				{
					if (seed % (ulong)lyawix.bsyjqw(954) < (ulong)lyawix.bsyjqw(475))
					{
						seed ^= (ulong)lyawix.bsyjqw(955);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(956);
					int branch = lyawix.bsyjqw(17);
					int state = 10;
					bool passed = false;
					while (!passed)
					{
						// state is XORed per pass; the value each case assigns is the pre-XOR
						// label of the next case, and the default branch returns it to one lookup
						// value.
						state ^= lyawix.bsyjqw(535);
						switch (state)
						{
						case 147:
							branch = lyawix.bsyjqw(17);
							state = 10;
							break;
						case 148:
							state = 8;
							break;
						case 149:
							switch (branch)
							{
							case 152:
								branch = 8 ^ lyawix.bsyjqw(461);
								state = lyawix.bsyjqw(17);
								break;
							case 153:
								text = remainder.ToString(lyawiw.bsyjqt(44069));
								branch = lyawix.bsyjqw(18) ^ lyawix.bsyjqw(461);
								state = lyawix.bsyjqw(17);
								break;
							case 154:
								// If text is still null, only the fixed string is counted;
								// reaching the lookup length ends the loop and falls through to
								// lyawew.
								if ((text + lyawiw.bsyjqt(44071)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = 11 ^ lyawix.bsyjqw(461);
									state = lyawix.bsyjqw(17);
								}
								break;
							case 155:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = lyawix.bsyjqw(1046);
								break;
							}
							break;
						case 150:
							branch ^= lyawix.bsyjqw(461);
							state = lyawix.bsyjqw(17);
							break;
						default:
							state = lyawix.bsyjqw(17);
							break;
						}
					}
				}
				return lyawew.xluvpd(seed, licenseKey, product);
			}
		}
}
