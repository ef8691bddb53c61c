/*
 * Narrows the seed and, when it falls under a lookup bound, may XOR it. It then runs a two-level
 * state loop over a formatted remainder. That loop either returns lyawix.bsyjqw(1) != 0 directly
 * or exits and passes the current seed, key and product on to lyawet.dvgtqm. An out-of-range seed
 * skips the loop and forwards at once.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawes
		{
			internal static bool blckqw(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// The next stage receives this reduced, possibly XORed value, not the caller's
				// seed.
				seed %= (ulong)lyawix.bsyjqw(942);
				if ((decimal)seed < lyawix.bsyjqw(508))
				{
					if (seed % (ulong)lyawix.bsyjqw(482) < (ulong)lyawix.bsyjqw(554))
					{
						seed ^= (ulong)lyawix.bsyjqw(943);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(944);
					int branch = lyawhz.sdflly(102);
					int state = lyawix.bsyjqw(13);
					bool passed = false;
					while (!passed)
					{
						// state is XORed with one lookup value each pass, and case 152 XORs branch
						// with another, so the values assigned below are the pre-XOR forms of the
						// next case and inner step.
						state ^= lyawix.bsyjqw(535);
						switch (state)
						{
						case 149:
							branch = lyawhz.sdflly(102);
							state = lyawix.bsyjqw(13);
							break;
						case 150:
							switch (branch)
							{
							case -149:
								// Concatenating a null text gives just the fixed string; once the
								// length reaches the lookup value, the loop exits and control
								// falls through to lyawet.
								if ((text + lyawiw.bsyjqt(44098)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = -7 ^ lyawix.bsyjqw(1083);
									state = lyawix.bsyjqw(18);
								}
								break;
							case -148:
								branch = -5 ^ lyawix.bsyjqw(1083);
								state = lyawix.bsyjqw(18);
								break;
							case -147:
								text = remainder.ToString(lyawiw.bsyjqt(44141));
								branch = -4 ^ lyawix.bsyjqw(1083);
								state = lyawix.bsyjqw(18);
								break;
							case -146:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = 9;
								break;
							}
							break;
						case 151:
							state = 11;
							break;
						case 152:
							branch ^= lyawix.bsyjqw(1083);
							state = lyawix.bsyjqw(18);
							break;
						default:
							state = lyawix.bsyjqw(18);
							break;
						}
					}
				}
				return lyawet.dvgtqm(seed, licenseKey, product);
			}
		}
}
