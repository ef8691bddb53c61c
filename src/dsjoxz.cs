/*
 * Reduces value, conditionally XORs it, and then either forwards it to dsjoya.ypiuqg or runs a
 * two-level state machine whose only exits are that forward call and dsjpgh.lkbdvi(1) != 0. The
 * outer integer chooses reset, inner-step and pass cases; inner picks formatting, counting and
 * return. licenseKey and product are not inspected, only handed on.
 */
#nullable enable
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using IronSoftware.Exceptions;
using dsjjcn;
using dsjjdf;
using dsjjfu;
using dsjjin;

namespace Iron.WebScraper.Extensions
{
	internal static class dsjoxz
	{
		internal static bool fqdclw(ulong value, string? licenseKey, dsjpek product)
		{
			// value is overwritten by its remainder, so the original number is not available later
			// in this method.
			value %= (ulong)dsjpgh.lkbdvi(553);
			if ((decimal)value < dsjpgh.lkbdvi(24))
			{
				// The XOR below runs only when this secondary remainder is under its threshold.
				if (value % (ulong)dsjpgh.lkbdvi(554) < (ulong)dsjpgh.lkbdvi(348))
				{
					value ^= (ulong)dsjpgh.lkbdvi(555);
				}
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(556);
				string? text = null;
				int inner = dsjpdj.paagiq(79);
				int outer = dsjpdj.paagiq(75);
				for (;;)
				{
					// This mask differs from the one used on inner, so the two state values follow
					// independent sequences.
					outer ^= dsjpgh.lkbdvi(1050);
					switch (outer)
					{
					case -138:
						inner = dsjpdj.paagiq(79);
						outer = dsjpdj.paagiq(75);
						continue;
					case -137:
						switch (inner)
						{
						case -128:
							text = remainder.ToString(dsjpgg.lkbdvf(20242));
							inner = dsjpdw.iutgvx(102);
							break;
						case -127:
							inner = -1;
							break;
						case -126:
							// Reaching the threshold from dsjpgh.lkbdvi(3) forwards the current
							// value; otherwise inner moves to another state and the loop
							// continues.
							if ((text + dsjpgg.lkbdvf(20270)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoya.ypiuqg(value, licenseKey, product);
							}
							inner = -3;
							break;
						case -125:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							outer = -10;
							continue;
						}
						// After any handled inner case, inner is XOR-masked and outer is set so
						// the next pass reaches a chosen case.
						inner ^= dsjpgh.lkbdvi(498);
						outer = dsjpdw.iutgvx(97);
						continue;
					case -136:
						outer = -8;
						continue;
					case -135:
						inner ^= dsjpgh.lkbdvi(498);
						outer = dsjpdw.iutgvx(97);
						continue;
					default:
						outer = dsjpdw.iutgvx(97);
						continue;
					}
				}
			}
			return dsjoya.ypiuqg(value, licenseKey, product);
		}
	}
}
