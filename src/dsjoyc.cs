/*
 * Reduces value, may XOR it, and either forwards it with licenseKey and product to dsjoyd.woupne
 * or returns dsjpgh.lkbdvi(1) != 0 from a loop. Two XOR-masked integers steer the loop: outer
 * picks reset, pass or inner-step, and inner picks formatting, counting and return, which are the
 * only ways out.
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
	internal static class dsjoyc
	{
		internal static bool crcrpr(ulong value, string? licenseKey, dsjpek product)
		{
			value %= (ulong)dsjpgh.lkbdvi(566);
			// A value not below this bound bypasses the loop and goes straight on.
			if ((decimal)value < dsjpgh.lkbdvi(26))
			{
				if (value % (ulong)dsjpgh.lkbdvi(567) < (ulong)dsjpgh.lkbdvi(568))
				{
					value ^= (ulong)dsjpgh.lkbdvi(569);
				}
				// remainder feeds only the formatted text, not the forwarded value.
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(570);
				string? text = null;
				int inner = dsjpdj.paagiq(98);
				int outer = 11;
				for (;;)
				{
					// outer's next case is its assigned value XOR this mask.
					outer ^= dsjpgh.lkbdvi(554);
					switch (outer)
					{
					case 138:
						inner = dsjpdj.paagiq(98);
						outer = 11;
						continue;
					case 139:
						outer = 13;
						continue;
					case 140:
						switch (inner)
						{
						case -130:
							text = remainder.ToString(dsjpgg.lkbdvf(20415));
							inner = -12;
							break;
						case -129:
							// Concatenating null text with the suffix gives just the suffix, so
							// the count is defined either way.
							if ((text + dsjpgg.lkbdvf(20409)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoyd.woupne(value, licenseKey, product);
							}
							inner = -246;
							break;
						case -128:
							inner = -245;
							break;
						case -127:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							// Unmatched inner values route outer through a different helper than
							// handled ones.
							outer = dsjpgh.lkbdvi(37);
							continue;
						}
						inner ^= dsjpgh.lkbdvi(1085);
						outer = dsjpgh.lkbdvi(18);
						continue;
					case 141:
						inner ^= dsjpgh.lkbdvi(1085);
						outer = dsjpgh.lkbdvi(18);
						continue;
					default:
						outer = dsjpgh.lkbdvi(18);
						continue;
					}
				}
			}
			return dsjoyd.woupne(value, licenseKey, product);
		}
	}
}
