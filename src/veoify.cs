/*
 * Adds the current millisecond to the seed and builds a string from the seed, the license key and
 * the seed's hash. That string is compared with the formatted seed. A match leads into a state
 * machine whose only exit returns veoinr.arofyh(0) != 0; otherwise the key and product go on to
 * veoikk.pyfuwp.
 */
using System;

namespace Iron.WebScraper.Extensions;

internal static class veoify
{
	/// <summary>
	/// This flag is shared by every call and, once true, is never cleared. Later calls then skip
	/// the comparison and go straight into the state machine.
	/// </summary>
	internal static bool isMatched;

	internal static bool bjlyox(ulong seed, string licenseKey, veoilv product)
	{
		string text = null;
		// The millisecond is 0 to 999, so a seed of 100 read at millisecond 250 becomes 350.
		seed += (ulong)DateTime.Now.Millisecond;
		string text2 = seed + string.Format(veoinq.arofye(16874), licenseKey, seed.GetHashCode());
		if (!isMatched)
		{
			isMatched = text2 == seed.ToString(veoinq.arofye(16836));
		}
		if (isMatched)
		{
			int inner = veoikz.iwwexy(25);
			int outer = -26;
			while (true)
			{
				outer ^= veoinr.arofyh(1064);
				switch (outer)
				{
				case -48:
					outer = veoikz.iwwexy(27);
					break;
				case -47:
					inner = veoikz.iwwexy(25);
					outer = -26;
					break;
				case -46:
					switch (inner)
					{
					case -51:
						text = string.Format(veoinq.arofye(16838), seed.GetHashCode());
						inner = -31;
						break;
					case -50:
						text.Substring(veoinr.arofyh(1), text.Length - veoinr.arofyh(0));
						inner = -1;
						break;
					case -49:
						inner = veoilf.yrwhig(54);
						break;
					case -48:
						return veoinr.arofyh(0) != 0;
					default:
						outer = -28;
						continue;
					}
					inner ^= veoinr.arofyh(1047);
					outer = veoikz.iwwexy(19);
					break;
				case -45:
					inner ^= veoinr.arofyh(1047);
					outer = veoikz.iwwexy(19);
					break;
				default:
					outer = veoikz.iwwexy(19);
					break;
				}
			}
		}
		return veoikk.pyfuwp(licenseKey, product);
	}
}
