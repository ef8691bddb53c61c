/*
 * Reduces value and then either hands it, with the license key and product, to dsjoxx.wjgggh or
 * returns a bool from a two-level state machine, depending on numbers returned by dsjpgh.lkbdvi
 * and related helpers. The loop is left only by return, so each path ends in the forward call or
 * in dsjpgh.lkbdvi(1) != 0.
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
	internal static class dsjoxw
	{
		/// <summary>
		/// licenseKey and product are never read here, only passed on to the next method in the
		/// chain.
		/// </summary>
		internal static bool rtwtpg(ulong value, string? licenseKey, dsjpek product)
		{
			// Reducing first means every later test, and the value forwarded, use the remainder
			// rather than the caller's number.
			value %= (ulong)dsjpgh.lkbdvi(539);
			// Widening to decimal compares the ulong without overflow; a remainder not below the
			// bound skips the state machine entirely.
			if ((decimal)value < dsjpgh.lkbdvi(540))
			{
				if (value % (ulong)dsjpgh.lkbdvi(541) < (ulong)dsjpgh.lkbdvi(542))
				{
					value ^= (ulong)dsjpgh.lkbdvi(543);
				}
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(544);
				string? text = null;
				int inner = dsjpfo.tpinwf(120);
				int outer = -1;
				for (;;)
				{
					// outer is XORed with the same mask on every pass, so a value assigned in a
					// case selects the label equal to that value XOR the mask.
					outer ^= dsjpgh.lkbdvi(960);
					switch (outer)
					{
					case -134:
						outer = -8;
						continue;
					case -133:
						inner = dsjpfo.tpinwf(120);
						outer = -1;
						continue;
					case -132:
						switch (inner)
						{
						case -128:
							inner = -250;
							break;
						case -127:
							text = remainder.ToString(dsjpgg.lkbdvf(20350));
							inner = -252;
							break;
						case -126:
							// text may still be null if its case never ran; concatenation treats
							// null as empty, so Count() then measures only the appended string.
							if ((text + dsjpgg.lkbdvf(20344)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoxx.wjgggh(value, licenseKey, product);
							}
							inner = dsjpen.ewkdxz(135);
							break;
						case -125:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							outer = -7;
							continue;
						}
						inner ^= dsjpgh.lkbdvi(554);
						outer = dsjpdj.paagiq(79);
						continue;
					case -131:
						inner ^= dsjpgh.lkbdvi(554);
						outer = dsjpdj.paagiq(79);
						continue;
					default:
						outer = dsjpdj.paagiq(79);
						continue;
					}
				}
			}
			return dsjoxx.wjgggh(value, licenseKey, product);
		}
	}
}
