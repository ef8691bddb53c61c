/*
 * Reduces the seed, may XOR it, and formats a remainder. A state loop either returns
 * lyawix.bsyjqw(1) != 0 or exits to lyawfd.qtocyg. An out-of-range seed is forwarded without
 * entering the loop.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawfc
		{
			internal static bool suflvb(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// Reduction precedes the bound test, so lyawfd receives a value below this
				// modulus, possibly XORed.
				seed %= (ulong)lyawix.bsyjqw(980);
				if ((decimal)seed < lyawix.bsyjqw(460))
				{
					if (seed % (ulong)lyawix.bsyjqw(487) < (ulong)lyawix.bsyjqw(981))
					{
						seed ^= (ulong)lyawix.bsyjqw(982);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(983);
					int branch = lyawje.guthyb.bsyjtu(109);
					int state = -8;
					bool passed = false;
					while (!passed)
					{
						// state is XORed each pass and branch in case -150, so each assigned value
						// is the pre-XOR label of the next step.
						state ^= lyawix.bsyjqw(840);
						switch (state)
						{
						case -153:
							branch = lyawje.guthyb.bsyjtu(109);
							state = -8;
							break;
						case -152:
							state = lyawhz.sdflly(102);
							break;
						case -151:
							switch (branch)
							{
							case -149:
								text = remainder.ToString(lyawiw.bsyjqt(45937));
								branch = -16 ^ lyawix.bsyjqw(1088);
								state = lyawgf.ahpvsr(98);
								break;
							case -148:
								branch = -15 ^ lyawix.bsyjqw(1088);
								state = lyawgf.ahpvsr(98);
								break;
							case -147:
								// A null text counts as empty here; meeting the lookup length ends
								// the loop and passes control to lyawfd.
								if ((text + lyawiw.bsyjqt(45854)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = lyawgf.ahpvsr(93) ^ lyawix.bsyjqw(1088);
									state = lyawgf.ahpvsr(98);
								}
								break;
							case -146:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = -11;
								break;
							}
							break;
						case -150:
							branch ^= lyawix.bsyjqw(1088);
							state = lyawgf.ahpvsr(98);
							break;
						default:
							state = lyawgf.ahpvsr(98);
							break;
						}
					}
				}
				return lyawfd.qtocyg(seed, licenseKey, product);
			}
		}
}
