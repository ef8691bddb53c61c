/*
 * Serves as the gate leading to veoigf.bqgscs. The seed is reduced modulo a lookup, then a first
 * state machine forwards early, keeps the seed, or marks it for XOR. A second state machine
 * formats the remainder, hashes that text, and either forwards or returns the boolean
 * veoinr.arofyh(1) != 0.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class veoige
{
	internal static bool dsoggr(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(587);
		int state = veoinr.arofyh(0);
		bool reduced = false;
		bool mixSeed = false;
		// Each case sets the value that, after the next XOR with veoinr.arofyh(517), picks the
		// following case. Unmatched values fall back to the start value.
		while (!reduced)
		{
			state ^= veoinr.arofyh(517);
			switch (state)
			{
			case 39:
				state = veoinr.arofyh(1063);
				break;
			case 40:
				if (seed >= (ulong)veoinr.arofyh(588))
				{
					return veoigf.bqgscs(seed, licenseKey, product, out message);
				}
				state = 0;
				break;
			case 41:
				if (seed % (ulong)veoinr.arofyh(589) >= (ulong)veoinr.arofyh(4))
				{
					reduced = true;
					break;
				}
				state = 3;
				break;
			case 42:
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
			seed ^= (ulong)veoinr.arofyh(590);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(303);
		int step = veoilf.yrwhig(45);
		// Exits happen only by return. Any message set before a forward is replaced by the callee,
		// which starts by setting its own message to empty.
		while (true)
		{
			step ^= veoinr.arofyh(1066);
			switch (step)
			{
			case -49:
				hash = remainder.ToString(veoinq.arofye(16880)).GetHashCode();
				step = -23;
				break;
			case -48:
				message = string.Format(veoinq.arofye(16882), seed);
				step = veoily.tsimdr(51);
				break;
			case -47:
				if (string.Concat(hash.ToString(), veoinq.arofye(16877)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigf.bqgscs(seed, licenseKey, product, out message);
				}
				step = -24;
				break;
			case -46:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -20;
				break;
			case -45:
				step = -21;
				break;
			case -44:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoilf.yrwhig(45);
				break;
			}
		}
	}
}
