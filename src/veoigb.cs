/*
 * Has the same gate shape, leading to veoigc.mfgcoj. The seed is reduced, then a first state
 * machine forwards early when the seed reaches a lookup, stops, or flags an XOR. A second one
 * turns the remainder into a hash and either forwards or returns veoinr.arofyh(1) != 0.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class veoigb
{
	internal static bool onhkud(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		// The next gate receives this reduced and possibly mixed seed, not the caller's, so each
		// gate narrows what the next one sees.
		seed %= (ulong)veoinr.arofyh(576);
		int state = veoinr.arofyh(1051);
		bool reduced = false;
		bool mixSeed = false;
		while (!reduced)
		{
			state ^= veoinr.arofyh(293);
			switch (state)
			{
			case 42:
				if (seed % (ulong)veoinr.arofyh(524) >= (ulong)veoinr.arofyh(14))
				{
					reduced = true;
					break;
				}
				state = 26;
				break;
			case 43:
				if (seed >= (ulong)veoinr.arofyh(577))
				{
					return veoigc.mfgcoj(seed, licenseKey, product, out message);
				}
				state = 29;
				break;
			case 44:
				state = 27;
				break;
			case 45:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoinr.arofyh(1051);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(578);
		}
		// The message formatted from the seed below survives only if this method returns its own
		// boolean. A forward overwrites it through the out parameter.
		ulong remainder = seed % (ulong)veoinr.arofyh(440);
		int step = veoinr.arofyh(2);
		while (true)
		{
			step ^= veoinr.arofyh(27);
			switch (step)
			{
			case 49:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = 4;
				break;
			case 50:
				if (string.Concat(hash.ToString(), veoinq.arofye(16754)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigc.mfgcoj(seed, licenseKey, product, out message);
				}
				step = 1;
				break;
			case 51:
				message = string.Format(veoinq.arofye(16763), seed);
				step = veoinr.arofyh(3);
				break;
			case 52:
				hash = remainder.ToString(veoinq.arofye(16747)).GetHashCode();
				step = 0;
				break;
			case 53:
				step = 7;
				break;
			case 54:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoinr.arofyh(2);
				break;
			}
		}
	}
}
