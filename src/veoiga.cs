/*
 * Acts as one gate of the check chain, leading to veoigb.onhkud. It reduces the seed modulo a
 * lookup, then runs a first state machine that forwards early, keeps the seed, or flags it for XOR
 * mixing. A second state machine hashes the remainder's text and then either forwards or returns
 * veoinr.arofyh(1) != 0.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class veoiga
{
	internal static bool lmaiex(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(572);
		int state = veoinr.arofyh(13);
		bool reduced = false;
		bool mixSeed = false;
		// Each pass XORs the state with the same lookup, so each case's assignment selects the
		// next case. Any value that matches no case restarts from the initial state.
		while (!reduced)
		{
			state ^= veoinr.arofyh(19);
			switch (state)
			{
			case 45:
				state = veoinr.arofyh(2);
				break;
			case 46:
				if (seed % (ulong)veoinr.arofyh(425) >= (ulong)veoinr.arofyh(37))
				{
					reduced = true;
					break;
				}
				state = 27;
				break;
			case 47:
				if (seed >= (ulong)veoinr.arofyh(573))
				{
					return veoigb.onhkud(seed, licenseKey, product, out message);
				}
				state = 5;
				break;
			case 48:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoinr.arofyh(13);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(574);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(575);
		int step = veoilf.yrwhig(42);
		// This loop ends only by a return. When it forwards, the callee's out parameter replaces
		// the message formatted here.
		while (true)
		{
			step ^= veoinr.arofyh(19);
			switch (step)
			{
			case -53:
				message = string.Format(veoinq.arofye(16800), seed);
				step = -25;
				break;
			case -52:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = veoikz.iwwexy(22);
				break;
			case -51:
				if (string.Concat(hash.ToString(), veoinq.arofye(16787)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigb.onhkud(seed, licenseKey, product, out message);
				}
				step = -32;
				break;
			case -50:
				step = -27;
				break;
			case -49:
				hash = remainder.ToString(veoinq.arofye(16792)).GetHashCode();
				step = -26;
				break;
			case -48:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoilf.yrwhig(42);
				break;
			}
		}
	}
}
