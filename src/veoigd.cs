/*
 * Serves as the gate leading to veoige.dsoggr. The seed is reduced and a first state machine
 * decides between an early forward, no change, or an XOR mix. A second state machine then derives
 * a hash from the remainder, formats a message with the seed, and either forwards or returns
 * veoinr.arofyh(1) != 0.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class veoigd
{
	internal static bool npmsjm(ulong seed, string licenseKey, veoilv product, out string message)
	{
		message = string.Empty;
		int hash = 0;
		seed %= (ulong)veoinr.arofyh(582);
		int state = veoinr.arofyh(2);
		bool reduced = false;
		bool mixSeed = false;
		while (!reduced)
		{
			state ^= veoinr.arofyh(25);
			switch (state)
			{
			case 40:
				// The early forward sends the reduced seed before any XOR mixing, so the mix
				// applies only on the path that leaves the loop.
				if (seed >= (ulong)veoinr.arofyh(583))
				{
					return veoige.dsoggr(seed, licenseKey, product, out message);
				}
				state = 4;
				break;
			case 41:
				state = veoinr.arofyh(15);
				break;
			case 42:
				if (seed % (ulong)veoinr.arofyh(584) >= (ulong)veoinr.arofyh(13))
				{
					reduced = true;
					break;
				}
				state = 5;
				break;
			case 43:
				mixSeed = true;
				reduced = true;
				break;
			default:
				state = veoinr.arofyh(2);
				break;
			}
		}
		if (mixSeed)
		{
			seed ^= (ulong)veoinr.arofyh(585);
		}
		ulong remainder = seed % (ulong)veoinr.arofyh(586);
		int step = veoilf.yrwhig(56);
		// This loop only ends through a return. The length test compares the hash text joined with
		// a looked-up string against the lookup veoinr.arofyh(3).
		while (true)
		{
			step ^= veoinr.arofyh(787);
			switch (step)
			{
			case -40:
				message = string.Format(veoinq.arofye(16931), seed);
				step = -24;
				break;
			case -39:
				step = veoibm.iykfsl(16);
				break;
			case -38:
				hash = remainder.ToString(veoinq.arofye(16914)).GetHashCode();
				step = -17;
				break;
			case -37:
				if (string.Concat(hash.ToString(), veoinq.arofye(16924)).ToArray().Count() >= veoinr.arofyh(3))
				{
					return veoige.dsoggr(seed, licenseKey, product, out message);
				}
				step = -20;
				break;
			case -36:
				message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
				step = -23;
				break;
			case -35:
				return veoinr.arofyh(1) != 0;
			default:
				step = veoilf.yrwhig(56);
				break;
			}
		}
	}
}
