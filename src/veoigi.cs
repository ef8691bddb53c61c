using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Serves as the gate leading to veoigj.sqpkac. It reduces the seed modulo a lookup and runs a
/// first state machine that forwards early, keeps the seed, or flags an XOR with another lookup. A
/// second state machine then hashes the remainder's text and either forwards or returns
/// veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigi
{
	internal static bool hfbuvm(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(605);
		int state = veoinr.arofyh(18);
		bool reduced = false;
		bool mixSeed = false;
		while (!reduced)
		{
			state ^= veoinr.arofyh(1065);
			switch (state)
			{
			case 57:
				if (seed % (ulong)veoinr.arofyh(607) >= (ulong)veoinr.arofyh(4))
				{
					reduced = true;
					break;
				}
				state = 13;
				break;
			case 58:
				state = veoinr.arofyh(12);
				break;
			case 59:
				// This test runs on the reduced seed. Passing it skips both the XOR mix and the
				// hash steps below.
				if (seed >= (ulong)veoinr.arofyh(606))
				{
					return veoigj.sqpkac(seed, licenseKey, product, out message);
				}
				state = 8;
				break;
			case 60:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoinr.arofyh(18);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(608);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(215);
		int step = veoibm.iykfsl(36);
		// This loop has no break and leaves only through a return. A forward replaces the message
		// with whatever the next gate writes.
		while (true)
		{
			step ^= veoinr.arofyh(787);
			switch (step)
			{
			case -53:
				if (string.Concat(hash.ToString(), veoinq.arofye(16673)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigj.sqpkac(seed, licenseKey, product, out message);
				}
				step = veoikz.iwwexy(22);
				break;
			case -52:
				step = -8;
				break;
			case -51:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -28;
				break;
			case -50:
				hash = remainder.ToString(veoinq.arofye(16686)).GetHashCode();
				step = -1;
				break;
			case -49:
				message = string.Format(veoinq.arofye(16680), seed);
				step = -7;
				break;
			case -48:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoibm.iykfsl(36);
				break;
			}
		}
	}
}
