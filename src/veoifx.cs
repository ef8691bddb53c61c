/*
 * Reduces the seed and either hands the license key and product straight to veoify.bjlyox, or
 * first runs a state machine. That state machine can forward to veoify.bjlyox or return the
 * boolean from veoinr.arofyh(1) != 0.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class veoifx
{
	internal static bool hsnbon(ulong seed, string licenseKey, veoilv product)
	{
		seed %= (ulong)veoinr.arofyh(566);
		// Only seeds below this threshold enter the state machine. Larger reduced seeds skip it
		// and go straight to the final forward.
		if ((decimal)seed < new decimal(veoinr.arofyh(26)))
		{
			if (seed % (ulong)veoinr.arofyh(567) < (ulong)veoinr.arofyh(568))
			{
				seed ^= (ulong)veoinr.arofyh(569);
			}
			ulong remainder = seed % (ulong)veoinr.arofyh(570);
			string text = null;
			int inner = veoinr.arofyh(466);
			int outer = -4;
			// This loop has no break out and leaves only through one of its returns. The outer
			// state is XORed on each pass, and the default cases steer it back into the cases that
			// are handled.
			while (true)
			{
				outer ^= veoinr.arofyh(25);
				switch (outer)
				{
				case -49:
					switch (inner)
					{
					case 40:
						inner = veoinr.arofyh(1051);
						break;
					case 41:
						if (string.Concat(text, veoinq.arofye(16901)).ToArray().Count() >= veoinr.arofyh(3))
						{
							return veoify.bjlyox(seed, licenseKey, product);
						}
						inner = 31;
						break;
					case 42:
						text = remainder.ToString(veoinq.arofye(16886));
						inner = 29;
						break;
					case 43:
						return veoinr.arofyh(1) != 0;
					default:
						outer = veoikz.iwwexy(13);
						continue;
					}
					inner ^= veoinr.arofyh(787);
					outer = veoilf.yrwhig(57);
					break;
				case -48:
					outer = -2;
					break;
				case -47:
					inner = veoinr.arofyh(466);
					outer = -4;
					break;
				case -46:
					inner ^= veoinr.arofyh(787);
					outer = veoilf.yrwhig(57);
					break;
				default:
					outer = veoilf.yrwhig(57);
					break;
				}
			}
		}
		return veoify.bjlyox(seed, licenseKey, product);
	}
}
