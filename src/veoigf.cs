using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Serves as the gate leading to veoigg.lsbdgg. The seed is reduced, then a first state machine
/// forwards early once the seed reaches a lookup, leaves it as is, or flags an XOR. Next, the
/// remainder's text is hashed, and the method either forwards or returns veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigf
{
	internal static bool bqgscs(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(591);
		int state = veoikz.iwwexy(25);
		bool reduced = false;
		bool mixSeed = false;
		while (!reduced)
		{
			state ^= veoinr.arofyh(1064);
			switch (state)
			{
			case -41:
				// The early forward passes the reduced seed with no XOR mix, because the mix step
				// comes only after this loop ends.
				if (seed >= (ulong)veoinr.arofyh(592))
				{
					return veoigg.lsbdgg(seed, licenseKey, product, out message);
				}
				state = -19;
				break;
			case -40:
				if (seed % (ulong)veoinr.arofyh(593) >= (ulong)veoinr.arofyh(13))
				{
					reduced = true;
					break;
				}
				state = -17;
				break;
			case -39:
				state = -20;
				break;
			case -38:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoikz.iwwexy(25);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(594);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(595);
		int step = veoikz.iwwexy(27);
		// This loop has no break and ends only by returning. Each step value is XORed with
		// veoinr.arofyh(293) before it is matched to a case.
		while (true)
		{
			step ^= veoinr.arofyh(293);
			switch (step)
			{
			case -47:
				if (string.Concat(hash.ToString(), veoinq.arofye(16845)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigg.lsbdgg(seed, licenseKey, product, out message);
				}
				step = veoikz.iwwexy(25);
				break;
			case -46:
				hash = remainder.ToString(veoinq.arofye(16842)).GetHashCode();
				step = -26;
				break;
			case -45:
				step = -28;
				break;
			case -44:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -31;
				break;
			case -43:
				message = string.Format(veoinq.arofye(16820), seed);
				step = -29;
				break;
			case -42:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoikz.iwwexy(27);
				break;
			}
		}
	}
}
