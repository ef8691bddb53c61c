/*
 * Reduces value, may XOR it, and either forwards it with licenseKey and product to dsjoyb.vvtsnq
 * or returns dsjpgh.lkbdvi(1) != 0 from inside a loop. The outer integer is XOR-masked each pass
 * and selects reset, inner-step or pass cases; the inner integer selects formatting the remainder,
 * the length test and the return.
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
	internal static class dsjoya
	{
		internal static bool ypiuqg(ulong value, string? licenseKey, dsjpek product)
		{
			value %= (ulong)dsjpgh.lkbdvi(557);
			// A reduced value at or above the bound skips the whole state machine and is
			// forwarded.
			if ((decimal)value < dsjpgh.lkbdvi(529))
			{
				if (value % (ulong)dsjpgh.lkbdvi(558) < (ulong)dsjpgh.lkbdvi(559))
				{
					value ^= (ulong)dsjpgh.lkbdvi(560);
				}
				// remainder is only used to build text for the length test below.
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(561);
				string? text = null;
				int inner = dsjpdj.paagiq(98);
				int outer = 14;
				for (;;)
				{
					// Every outer assignment is meaningful only through this XOR, which maps it
					// onto a case label.
					outer ^= dsjpgh.lkbdvi(554);
					switch (outer)
					{
					case 133:
						inner = dsjpdj.paagiq(98);
						outer = 14;
						continue;
					case 134:
						outer = 0;
						continue;
					case 135:
						switch (inner)
						{
						case -132:
							text = remainder.ToString(dsjpgg.lkbdvf(20307));
							inner = -12;
							break;
						case -131:
							// text may be null if its case was skipped; the concatenation then
							// counts only the suffix.
							if ((text + dsjpgg.lkbdvf(20333)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoyb.vvtsnq(value, licenseKey, product);
							}
							inner = dsjpew.wtkpsx(101);
							break;
						case -130:
							inner = -9;
							break;
						case -129:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							outer = dsjpgh.lkbdvi(3);
							continue;
						}
						// The same mask is applied here and in the separate outer case, keeping
						// inner's sequence consistent across both routes.
						inner ^= dsjpgh.lkbdvi(427);
						outer = dsjpgh.lkbdvi(0);
						continue;
					case 136:
						inner ^= dsjpgh.lkbdvi(427);
						outer = dsjpgh.lkbdvi(0);
						continue;
					default:
						outer = dsjpgh.lkbdvi(0);
						continue;
					}
				}
			}
			return dsjoyb.vvtsnq(value, licenseKey, product);
		}
	}
}
