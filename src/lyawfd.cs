/*
 * Narrows and conditionally XORs the seed, then formats a remainder. A state loop returns
 * lyawix.bsyjqw(1) != 0 from case 151 or exits. After that, or when the seed is out of range, the
 * seed, key and product go on to lyawfe.xlpvde.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawfd
		{
			internal static bool qtocyg(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// Reduction bounds the seed for the tests and for the value forwarded to lyawfe.
				seed %= (ulong)lyawix.bsyjqw(984);
				if ((decimal)seed < lyawix.bsyjqw(985))
				{
					if (seed % (ulong)lyawix.bsyjqw(986) < (ulong)lyawix.bsyjqw(499))
					{
						seed ^= (ulong)lyawix.bsyjqw(987);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(988);
					int branch = lyawix.bsyjqw(37);
					int state = lyawgf.ahpvsr(91);
					bool passed = false;
					while (!passed)
					{
						// state is XORed with one lookup value per pass, while branch uses a
						// different one in case -148, so the two XOR keys must stay paired with
						// their labels.
						state ^= lyawix.bsyjqw(1086);
						switch (state)
						{
						case -151:
							branch = lyawix.bsyjqw(37);
							state = lyawgf.ahpvsr(91);
							break;
						case -150:
							state = -12;
							break;
						case -149:
							switch (branch)
							{
							case 148:
								branch = 13 ^ lyawix.bsyjqw(1085);
								state = lyawhz.sdflly(116);
								break;
							case 149:
								text = remainder.ToString(lyawiw.bsyjqt(45866));
								branch = lyawix.bsyjqw(1046) ^ lyawix.bsyjqw(1085);
								state = lyawhz.sdflly(116);
								break;
							case 150:
								if ((text + lyawiw.bsyjqt(45878)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = 14 ^ lyawix.bsyjqw(1085);
									state = lyawhz.sdflly(116);
								}
								break;
							case 151:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = -9;
								break;
							}
							break;
						case -148:
							branch ^= lyawix.bsyjqw(1085);
							state = lyawhz.sdflly(116);
							break;
						default:
							state = lyawhz.sdflly(116);
							break;
						}
					}
				}
				// The chain continues here with whatever seed this stage left after reduction and
				// the optional XOR.
				return lyawfe.xlpvde(seed, licenseKey, product);
			}
		}
}
