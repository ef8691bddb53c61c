using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Serves as the gate leading to veoigk.wvhcct. The seed is reduced modulo a lookup, and a first
/// state machine forwards early, keeps the seed, or flags it for XOR mixing. The remainder is then
/// formatted and hashed, and a length test decides between forwarding and returning
/// veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigj
{
	internal static bool sqpkac(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(609);
		int state = veoikz.iwwexy(24);
		bool reduced = false;
		bool mixSeed = false;
		// Each pass XORs the state with veoinr.arofyh(25). Assignments choose the next case, and
		// unmatched values restart at the initial state.
		while (!reduced)
		{
			state ^= veoinr.arofyh(25);
			switch (state)
			{
			case -52:
				state = veoikz.iwwexy(25);
				break;
			case -51:
				if (seed >= (ulong)veoinr.arofyh(610))
				{
					return veoigk.wvhcct(seed, licenseKey, product, out message);
				}
				state = -32;
				break;
			case -50:
				if (seed % (ulong)veoinr.arofyh(611) >= (ulong)veoinr.arofyh(14))
				{
					reduced = true;
					break;
				}
				state = -31;
				break;
			case -49:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoikz.iwwexy(24);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(612);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(613);
		int step = veoinr.arofyh(639);
		// This loop can only end by returning. On a forward, the next gate's out parameter
		// overwrites the message formatted from the seed.
		while (true)
		{
			step ^= veoinr.arofyh(508);
			switch (step)
			{
			case 41:
				hash = remainder.ToString(veoinq.arofye(16626)).GetHashCode();
				step = 27;
				break;
			case 42:
				message = string.Format(veoinq.arofye(16636), seed);
				step = veoinr.arofyh(460);
				break;
			case 43:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = 24;
				break;
			case 44:
				step = 26;
				break;
			case 45:
				if (string.Concat(hash.ToString(), veoinq.arofye(16620)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigk.wvhcct(seed, licenseKey, product, out message);
				}
				step = 28;
				break;
			case 46:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoinr.arofyh(639);
				break;
			}
		}
	}
}
