using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Serves as the gate leading to veoigh.ukbpyh. The seed is reduced modulo a lookup, and a first
/// state machine forwards early, keeps the seed, or flags it for mixing. A second state machine
/// builds a hash from the remainder, formats a message with the seed, and either forwards or
/// returns veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigg
{
	internal static bool lsbdgg(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(596);
		int state = veoinr.arofyh(0);
		bool reduced = false;
		bool mixSeed = false;
		// The loop stops when reduced is set. mixSeed is set only together with it, and the early
		// branch returns instead of stopping.
		while (!reduced)
		{
			state ^= veoinr.arofyh(1034);
			switch (state)
			{
			case 54:
				state = 15;
				break;
			case 55:
				if (seed % (ulong)veoinr.arofyh(598) >= (ulong)veoinr.arofyh(4))
				{
					reduced = true;
					break;
				}
				state = veoinr.arofyh(1);
				break;
			case 56:
				if (seed >= (ulong)veoinr.arofyh(597))
				{
					return veoigh.ukbpyh(seed, licenseKey, product, out message);
				}
				state = 14;
				break;
			case 57:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoinr.arofyh(0);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(599);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(600);
		int step = veoikz.iwwexy(18);
		// This loop ends only by a return. A forward passes on the current seed, and the callee's
		// out parameter overwrites the message set here.
		while (true)
		{
			step ^= veoinr.arofyh(348);
			switch (step)
			{
			case -44:
				message = string.Format(veoinq.arofye(16794), seed);
				step = -26;
				break;
			case -43:
				if (string.Concat(hash.ToString(), veoinq.arofye(16778)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigh.ukbpyh(seed, licenseKey, product, out message);
				}
				step = -28;
				break;
			case -42:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -23;
				break;
			case -41:
				step = veoikz.iwwexy(19);
				break;
			case -40:
				hash = remainder.ToString(veoinq.arofye(16752)).GetHashCode();
				step = -27;
				break;
			case -39:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoikz.iwwexy(18);
				break;
			}
		}
	}
}
