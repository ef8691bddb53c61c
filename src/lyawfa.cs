/*
 * Reduces the seed, may XOR it, and formats a remainder. A state loop then returns
 * lyawix.bsyjqw(1) != 0 from case 155 or exits to lyawfb.gcvypm. A seed not under the bound skips
 * the loop and is forwarded as reduced.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawfa
		{
			internal static bool wqaaii(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// Both the bound check and the XOR condition work on this remainder, and lyawfb
				// receives it.
				seed %= (ulong)lyawix.bsyjqw(972);
				if ((decimal)seed < lyawix.bsyjqw(482))
				{
					if (seed % (ulong)lyawix.bsyjqw(973) < (ulong)lyawix.bsyjqw(15))
					{
						seed ^= (ulong)lyawix.bsyjqw(974);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(975);
					int branch = lyawix.bsyjqw(14);
					int state = -5;
					bool passed = false;
					while (!passed)
					{
						// state is XORed with one lookup value each pass and branch with another
						// in case -147, so each assignment encodes the next case.
						state ^= lyawix.bsyjqw(638);
						switch (state)
						{
						case -150:
							branch = lyawix.bsyjqw(14);
							state = -5;
							break;
						case -149:
							switch (branch)
							{
							case 152:
								// The length of text plus a fixed string decides the exit; a null
								// text counts as empty, and exiting forwards to lyawfb.
								if ((text + lyawiw.bsyjqt(46002)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = lyawix.bsyjqw(13) ^ lyawix.bsyjqw(523);
									state = lyawhz.sdflly(105);
								}
								break;
							case 153:
								branch = 6 ^ lyawix.bsyjqw(523);
								state = lyawhz.sdflly(105);
								break;
							case 154:
								text = remainder.ToString(lyawiw.bsyjqt(45917));
								branch = 7 ^ lyawix.bsyjqw(523);
								state = lyawhz.sdflly(105);
								break;
							case 155:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = -4;
								break;
							}
							break;
						case -148:
							state = lyawhz.sdflly(102);
							break;
						case -147:
							branch ^= lyawix.bsyjqw(523);
							state = lyawhz.sdflly(105);
							break;
						default:
							state = lyawhz.sdflly(105);
							break;
						}
					}
				}
				return lyawfb.gcvypm(seed, licenseKey, product);
			}
		}
}
