/*
 * Reduces the seed, conditionally XORs it, and formats a remainder with a lookup format string.
 * The result feeds a two-level state loop that either returns lyawix.bsyjqw(1) != 0 or exits to
 * lyawex.mpuykv. Out-of-range seeds bypass the loop and forward immediately, carrying whatever
 * value this stage left.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
		internal static class lyawew
		{
			internal static bool xluvpd(ulong seed, string licenseKey, lyawhb product)
			{
				string text = null;
				// Reduction bounds the seed before the comparisons and before it is passed to
				// lyawex.
				seed %= (ulong)lyawix.bsyjqw(957);
				if ((decimal)seed < lyawix.bsyjqw(958))
				{
					if (seed % (ulong)lyawix.bsyjqw(959) < (ulong)lyawix.bsyjqw(960))
					{
						seed ^= (ulong)lyawix.bsyjqw(961);
					}
					ulong remainder = seed % (ulong)lyawix.bsyjqw(962);
					int branch = lyawix.bsyjqw(36);
					int state = lyawix.bsyjqw(1073);
					bool passed = false;
					while (!passed)
					{
						// Outer state and inner branch are each XORed with a lookup value, so the
						// next case is chosen by the XOR result, not by the assigned value itself.
						state ^= lyawix.bsyjqw(1088);
						switch (state)
						{
						case 144:
							branch = lyawix.bsyjqw(36);
							state = lyawix.bsyjqw(1073);
							break;
						case 145:
							state = 12;
							break;
						case 146:
							switch (branch)
							{
							case 154:
								branch = lyawix.bsyjqw(37) ^ lyawix.bsyjqw(638);
								state = lyawix.bsyjqw(1046);
								break;
							case 155:
								// Case 156 measures this formatted text, so the length test only
								// includes the digits after this step has run.
								text = remainder.ToString(lyawiw.bsyjqt(46027));
								branch = 10 ^ lyawix.bsyjqw(638);
								state = lyawix.bsyjqw(1046);
								break;
							case 156:
								if ((text + lyawiw.bsyjqt(46021)).ToArray().Count() >= lyawix.bsyjqw(3))
								{
									passed = true;
								}
								else
								{
									branch = 11 ^ lyawix.bsyjqw(638);
									state = lyawix.bsyjqw(1046);
								}
								break;
							case 157:
								return lyawix.bsyjqw(1) != 0;
							default:
								state = 13;
								break;
							}
							break;
						case 147:
							branch ^= lyawix.bsyjqw(638);
							state = lyawix.bsyjqw(1046);
							break;
						default:
							state = lyawix.bsyjqw(1046);
							break;
						}
					}
				}
				return lyawex.mpuykv(seed, licenseKey, product);
			}
		}
}
