using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Works as a gate leading to veoigd.npmsjm. It reduces the seed modulo a lookup and, in a first
/// state machine, forwards at once for large seeds, keeps the seed, or flags it for XOR with
/// another lookup. It then hashes the remainder's formatted text and either forwards or ends with
/// veoinr.arofyh(1) != 0.
/// </summary>
internal static class veoigc
{
	internal static bool mfgcoj(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(28);
		int state = veoinr.arofyh(480);
		bool reduced = false;
		bool mixSeed = false;
		// The loop exits by setting reduced, which also happens when mixSeed is set, or by
		// returning through the early forward.
		while (!reduced)
		{
			state ^= veoinr.arofyh(517);
			switch (state)
			{
			case 50:
				if (seed >= (ulong)veoinr.arofyh(579))
				{
					return veoigd.npmsjm(seed, licenseKey, product, out message);
				}
				state = 26;
				break;
			case 51:
				if (seed % (ulong)veoinr.arofyh(43) >= (ulong)veoinr.arofyh(37))
				{
					reduced = true;
					break;
				}
				state = 28;
				break;
			case 52:
				state = veoinr.arofyh(460);
				break;
			case 53:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoinr.arofyh(480);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(580);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(581);
		int step = veoikz.iwwexy(24);
		// There is no break out of this loop. The forward passes the seed as mixed above, and the
		// callee resets the message to empty before its own steps.
		while (true)
		{
			step ^= veoinr.arofyh(1061);
			switch (step)
			{
			case -55:
				hash = remainder.ToString(veoinq.arofye(16996)).GetHashCode();
				step = -25;
				break;
			case -54:
				message = string.Format(veoinq.arofye(16992), seed);
				step = -31;
				break;
			case -53:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -28;
				break;
			case -52:
				step = -26;
				break;
			case -51:
				if (string.Concat(hash.ToString(), veoinq.arofye(16972)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoigd.npmsjm(seed, licenseKey, product, out message);
				}
				step = veoilf.yrwhig(54);
				break;
			case -50:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoikz.iwwexy(24);
				break;
			}
		}
	}
}
