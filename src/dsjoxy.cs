/*
 * Reduces value, may XOR it, and either forwards it with licenseKey and product to dsjoxz.fqdclw
 * or returns dsjpgh.lkbdvi(1) != 0 from a loop. Two integers, inner and outer, are XOR-masked each
 * pass to pick cases; outer chooses between resetting both, stepping inner, or passing control,
 * and inner selects the formatting, length-check and return steps.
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
	internal static class dsjoxy
	{
		internal static bool kisfai(ulong value, string? licenseKey, dsjpek product)
		{
			value %= (ulong)dsjpgh.lkbdvi(549);
			// Decimal comparison avoids any overflow when widening; failing it sends the value
			// straight on.
			if ((decimal)value < dsjpgh.lkbdvi(178))
			{
				if (value % (ulong)dsjpgh.lkbdvi(550) < (ulong)dsjpgh.lkbdvi(427))
				{
					value ^= (ulong)dsjpgh.lkbdvi(551);
				}
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(552);
				string? text = null;
				int inner = dsjpen.ewkdxz(131);
				// These starting states are reset to the same values by the outer reset case, so
				// the machine can restart from its entry state.
				int outer = -246;
				for (;;)
				{
					outer ^= dsjpgh.lkbdvi(764);
					switch (outer)
					{
					case -131:
						outer = -9;
						continue;
					case -130:
						switch (inner)
						{
						case -132:
							// The format string from dsjpgg.lkbdvf decides how many characters
							// text holds.
							text = remainder.ToString(dsjpgg.lkbdvf(19704));
							inner = -253;
							break;
						case -131:
							// Concatenating a null text yields just the suffix, so the count is
							// still defined before text is set.
							if ((text + dsjpgg.lkbdvf(19706)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoxz.fqdclw(value, licenseKey, product);
							}
							inner = dsjpfo.tpinwf(124);
							break;
						case -130:
							inner = -256;
							break;
						case -129:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							// Unmatched inner values send outer to a different helper result than
							// the one used after a handled inner case.
							outer = dsjpdj.paagiq(98);
							continue;
						}
						inner ^= dsjpgh.lkbdvi(498);
						outer = dsjpdj.paagiq(99);
						continue;
					case -129:
						inner = dsjpen.ewkdxz(131);
						outer = -246;
						continue;
					case -128:
						inner ^= dsjpgh.lkbdvi(498);
						outer = dsjpdj.paagiq(99);
						continue;
					default:
						outer = dsjpdj.paagiq(99);
						continue;
					}
				}
			}
			return dsjoxz.fqdclw(value, licenseKey, product);
		}
	}
}
