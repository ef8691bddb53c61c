using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Serves as the gate leading to veoigi.hfbuvm. The seed is reduced, then a first state machine
/// either forwards early for seeds at or above a lookup, keeps the seed, or marks it for an XOR.
/// The remainder's formatted text is hashed, and the method either forwards or returns
/// veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigh
{
	internal static bool ukbpyh(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(601);
		int state = veoinr.arofyh(13);
		bool reduced = false;
		bool mixSeed = false;
		// Every pass XORs the state with veoinr.arofyh(25), so each assignment names the next case
		// indirectly. Any unmatched value restarts at the initial state.
		while (!reduced)
		{
			state ^= veoinr.arofyh(25);
			switch (state)
			{
			case 42:
				if (seed >= (ulong)veoinr.arofyh(602))
				{
					return veoigi.hfbuvm(seed, licenseKey, product, out message);
				}
				state = 2;
				break;
			case 43:
				state = 5;
				break;
			case 44:
				if (seed % (ulong)veoinr.arofyh(296) >= (ulong)veoinr.arofyh(2))
				{
					reduced = true;
					break;
				}
				state = 3;
				break;
			case 45:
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
			seed ^= (ulong)veoinr.arofyh(603);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(604);
		int step = veoikz.iwwexy(19);
		// The only exits are the two returns. The message formatted here is kept only when this
		// method returns its own boolean.
		while (true)
		{
			step ^= veoinr.arofyh(787);
			switch (step)
			{
			case -49:
				message = string.Format(veoinq.arofye(16725), seed);
				step = veoilf.yrwhig(42);
				break;
			case -48:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -32;
				break;
			case -47:
				step = -27;
				break;
			case -46:
				if (string.Concat(hash.ToString(), veoinq.arofye(16708)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigi.hfbuvm(seed, licenseKey, product, out message);
				}
				step = -5;
				break;
			case -45:
				hash = remainder.ToString(veoinq.arofye(16717)).GetHashCode();
				step = -26;
				break;
			case -44:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoikz.iwwexy(19);
				break;
			}
		}
	}
}
