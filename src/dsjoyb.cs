/*
 * Reduces value, may XOR it, and either forwards it to dsjoyc.crcrpr or returns dsjpgh.lkbdvi(1)
 * != 0 from a two-level state machine. Each pass XORs outer with a mask to pick reset, pass or
 * inner-step cases; inner then chooses formatting, counting or return. licenseKey and product are
 * carried along without being read.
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
	internal static class dsjoyb
	{
		internal static bool vvtsnq(ulong value, string? licenseKey, dsjpek product)
		{
			value %= (ulong)dsjpgh.lkbdvi(562);
			// The decimal widening keeps the comparison exact for any ulong value.
			if ((decimal)value < dsjpgh.lkbdvi(522))
			{
				// Only values whose secondary remainder is under this threshold get the XOR.
				if (value % (ulong)dsjpgh.lkbdvi(563) < (ulong)dsjpgh.lkbdvi(535))
				{
					value ^= (ulong)dsjpgh.lkbdvi(564);
				}
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(565);
				string? text = null;
				int inner = dsjpgh.lkbdvi(16);
				int outer = 0;
				for (;;)
				{
					outer ^= dsjpgh.lkbdvi(1086);
					switch (outer)
					{
					case 132:
						switch (inner)
						{
						case 130:
							// text takes its length from the format string, which the check below
							// depends on.
							text = remainder.ToString(dsjpgg.lkbdvf(20357));
							inner = 14;
							break;
						case 131:
							inner = 9;
							break;
						case 132:
							// Reaching the count forwards the current value; a shorter text sends
							// inner to another state instead.
							if ((text + dsjpgg.lkbdvf(20359)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoyc.crcrpr(value, licenseKey, product);
							}
							inner = 15;
							break;
						case 133:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							outer = 1;
							continue;
						}
						// Both this path and the separate outer case XOR inner with the same mask
						// before setting outer.
						inner ^= dsjpgh.lkbdvi(764);
						outer = dsjpgh.lkbdvi(3);
						continue;
					case 133:
						outer = 2;
						continue;
					case 134:
						inner = dsjpgh.lkbdvi(16);
						outer = 0;
						continue;
					case 135:
						inner ^= dsjpgh.lkbdvi(764);
						outer = dsjpgh.lkbdvi(3);
						continue;
					default:
						outer = dsjpgh.lkbdvi(3);
						continue;
					}
				}
			}
			return dsjoyc.crcrpr(value, licenseKey, product);
		}
	}
}
