/*
 * Reduces and conditionally XORs the seed, then formats a remainder. A state loop either returns
 * lyawix.bsyjqw(1) != 0 from case 154 of the inner switch or exits and passes the seed, key and
 * product to lyawez.jynxyi. Seeds not below the bound go directly to lyawez.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawey
		{
			internal static bool fphtgd(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// The bound and modulo checks below see only this reduced seed.
				seed %= (ulong)lyawix.bsyjqw(966);
				if ((decimal)seed < lyawix.bsyjqw(476))
				{
					if (seed % (ulong)lyawix.bsyjqw(638) < (ulong)lyawix.bsyjqw(498))
					{
						seed ^= (ulong)lyawix.bsyjqw(967);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(968);
					int branch = lyawix.bsyjqw(18);
					int state = lyawix.bsyjqw(1046);
					bool passed = false;
					while (!passed)
					{
						// state is XORed each pass and branch in case 154, so the values written
						// in each case are the pre-XOR forms of the next labels.
						state ^= lyawix.bsyjqw(1087);
						switch (state)
						{
						case 151:
							state = 2;
							break;
						case 152:
							branch = lyawix.bsyjqw(18);
							state = lyawix.bsyjqw(1046);
							break;
						case 153:
							switch (branch)
							{
							case 151:
								branch = 4 ^ lyawix.bsyjqw(1089);
								state = lyawix.bsyjqw(37);
								break;
							case 152:
								// Text starts null and is filled by case 153; passing this length
								// test exits the loop and falls through to lyawez.
								if ((text + lyawiw.bsyjqt(45966)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = 9 ^ lyawix.bsyjqw(1089);
									state = lyawix.bsyjqw(37);
								}
								break;
							case 153:
								text = remainder.ToString(lyawiw.bsyjqt(45977));
								branch = lyawix.bsyjqw(12) ^ lyawix.bsyjqw(1089);
								state = lyawix.bsyjqw(37);
								break;
							case 154:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = 13;
								break;
							}
							break;
						case 154:
							branch ^= lyawix.bsyjqw(1089);
							state = lyawix.bsyjqw(37);
							break;
						default:
							state = lyawix.bsyjqw(37);
							break;
						}
					}
				}
				return lyawez.jynxyi(seed, licenseKey, product);
			}
		}

}
