/*
 * Narrows and optionally XORs the seed, then formats a remainder. A two-level state loop either
 * returns lyawix.bsyjqw(1) != 0 or exits to lyawfc.suflvb. The starting branch comes from
 * lyawje.guthyb.bsyjtu, so which inner case runs first depends on that lookup.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawfb
		{
			internal static bool gcvypm(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// The reduced seed is what the tests below and lyawfc see.
				seed %= (ulong)lyawix.bsyjqw(976);
				if ((decimal)seed < lyawix.bsyjqw(977))
				{
					if (seed % (ulong)lyawix.bsyjqw(960) < (ulong)lyawix.bsyjqw(568))
					{
						seed ^= (ulong)lyawix.bsyjqw(978);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(979);
					int branch = lyawje.guthyb.bsyjtu(109);
					int state = lyawix.bsyjqw(17);
					bool passed = false;
					while (!passed)
					{
						// XORing state each pass selects the case; case 148 resets branch and
						// state to their starting values.
						state ^= lyawix.bsyjqw(523);
						switch (state)
						{
						case 147:
							switch (branch)
							{
							case -150:
								text = remainder.ToString(lyawiw.bsyjqt(45904));
								branch = lyawhe.heedug(127) ^ lyawix.bsyjqw(535);
								state = lyawix.bsyjqw(37);
								break;
							case -149:
								// Case -150 must format text first for this length to include the
								// digits; passing the check ends the loop and forwards to lyawfc.
								if ((text + lyawiw.bsyjqt(45932)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = -15 ^ lyawix.bsyjqw(535);
									state = lyawix.bsyjqw(37);
								}
								break;
							case -148:
								branch = -16 ^ lyawix.bsyjqw(535);
								state = lyawix.bsyjqw(37);
								break;
							case -147:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = 11;
								break;
							}
							break;
						case 148:
							branch = lyawje.guthyb.bsyjtu(109);
							state = lyawix.bsyjqw(17);
							break;
						case 149:
							state = 10;
							break;
						case 150:
							branch ^= lyawix.bsyjqw(535);
							state = lyawix.bsyjqw(37);
							break;
						default:
							state = lyawix.bsyjqw(37);
							break;
						}
					}
				}
				return lyawfc.suflvb(seed, licenseKey, product);
			}
		}
}
