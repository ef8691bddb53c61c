/*
 * Narrows the seed, may XOR it, and formats a remainder. A state loop then ends in a direct
 * lyawix.bsyjqw(1) != 0 return or exits to lyawey.fphtgd. Some branch and state values come from
 * lyawhz.sdflly, lyawhe.heedug and lyawje.guthyb lookups as well as lyawix, so the route through
 * the cases depends on all of them.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawex
		{
			internal static bool mpuykv(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// The seed forwarded to lyawey is this remainder, possibly XORed just below.
				seed %= (ulong)lyawix.bsyjqw(963);
				if ((decimal)seed < lyawix.bsyjqw(8))
				{
					if (seed % (ulong)lyawix.bsyjqw(461) < (ulong)lyawix.bsyjqw(18))
					{
						seed ^= (ulong)lyawix.bsyjqw(964);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(965);
					int branch = lyawhz.sdflly(105);
					int state = -22;
					bool passed = false;
					while (!passed)
					{
						// The XOR each pass maps the assigned value to the case actually run; case
						// -144 restores the starting branch and state.
						state ^= lyawix.bsyjqw(744);
						switch (state)
						{
						case -145:
							switch (branch)
							{
							case -151:
								branch = -1 ^ lyawix.bsyjqw(638);
								state = lyawhe.heedug(127);
								break;
							case -150:
								// A null text contributes nothing to the concatenation; reaching
								// the lookup length ends the loop and forwards to lyawey.
								if ((text + lyawiw.bsyjqt(46056)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = -6 ^ lyawix.bsyjqw(638);
									state = lyawhe.heedug(127);
								}
								break;
							case -149:
								text = remainder.ToString(lyawiw.bsyjqt(46075));
								branch = lyawje.guthyb.bsyjtu(99) ^ lyawix.bsyjqw(638);
								state = lyawhe.heedug(127);
								break;
							case -148:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = -24;
								break;
							}
							break;
						case -144:
							branch = lyawhz.sdflly(105);
							state = -22;
							break;
						case -143:
							state = lyawhz.sdflly(126);
							break;
						case -142:
							branch ^= lyawix.bsyjqw(638);
							state = lyawhe.heedug(127);
							break;
						default:
							state = lyawhe.heedug(127);
							break;
						}
					}
				}
				return lyawey.fphtgd(seed, licenseKey, product);
			}
		}

}
