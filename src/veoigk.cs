using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Serves as the gate leading to veoigl.jholjr. The seed is reduced, then a first state machine
/// forwards early for large seeds, keeps the seed, or flags an XOR with a lookup. A second state
/// machine hashes the remainder's text, formats a message with the seed, and either forwards or
/// returns veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigk
{
	internal static bool wvhcct(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(614);
		int state = veoilf.yrwhig(42);
		bool reduced = false;
		bool mixSeed = false;
		while (!reduced)
		{
			state ^= veoinr.arofyh(517);
			switch (state)
			{
			case -51:
				// The early forward passes the reduced seed unmixed, since the XOR is applied only
				// after this loop ends.
				if (seed >= (ulong)veoinr.arofyh(615))
				{
					return veoigl.jholjr(seed, licenseKey, product, out message);
				}
				state = -26;
				break;
			case -50:
				state = -25;
				break;
			case -49:
				if (seed % (ulong)veoinr.arofyh(616) >= (ulong)veoinr.arofyh(12))
				{
					reduced = true;
					break;
				}
				state = -7;
				break;
			case -48:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoilf.yrwhig(42);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(617);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(618);
		int step = veoinr.arofyh(31);
		// This loop exits only through a return. The message set here is kept only when the method
		// returns its own boolean.
		while (true)
		{
			step ^= veoinr.arofyh(1034);
			switch (step)
			{
			case 41:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = 23;
				break;
			case 42:
				message = string.Format(veoinq.arofye(16719), seed);
				step = 16;
				break;
			case 43:
				if (string.Concat(hash.ToString(), veoinq.arofye(16702)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigl.jholjr(seed, licenseKey, product, out message);
				}
				step = veoinr.arofyh(277);
				break;
			case 44:
				step = 21;
				break;
			case 45:
				hash = remainder.ToString(veoinq.arofye(16679)).GetHashCode();
				step = 18;
				break;
			case 46:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoinr.arofyh(31);
				break;
			}
		}
	}
}
