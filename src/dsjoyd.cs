/*
 * Adds the current millisecond to value, builds a composed string from value, the license key and
 * value's hash, and compares it with another formatting of value to set the static flag nwmnow.
 * While the flag is false, the result comes from dsjpcp.jukpnl(licenseKey, product). Once the flag
 * is true, later calls enter the state machine instead, whose only exit is returning
 * dsjpgh.lkbdvi(0) != 0.
 */
#nullable enable
using System;
using System.Runtime.CompilerServices;
using IronSoftware.Exceptions;
using dsjjcn;
using dsjjdf;
using dsjjfu;
using dsjjin;

namespace Iron.WebScraper.Extensions
{
	internal static class dsjoyd
	{
		/// <summary>
		/// Static, so one flag is shared by every call in the process; it is set only while false,
		/// so once true it stays true.
		/// </summary>
		internal static bool nwmnow;

		internal static bool woupne(ulong value, string? licenseKey, dsjpek product)
		{
			// DateTime.Now.Millisecond is 0 to 999, so for example 40 at millisecond 125 becomes
			// 165, and results vary from call to call.
			value += (ulong)DateTime.Now.Millisecond;
			// composed starts with value's default text, for example "165", followed by the
			// formatted part.
			string composed = string.Concat(value.ToString(), string.Format(dsjpgg.lkbdvf(20461), licenseKey, value.GetHashCode()));
			if (!nwmnow)
			{
				// Assigned only while false, so a later mismatch never clears the flag.
				nwmnow = composed == value.ToString(dsjpgg.lkbdvf(20479));
			}
			if (nwmnow)
			{
				string? text = null;
				int inner = dsjpdj.paagiq(85);
				int outer = dsjpgh.lkbdvi(13);
				for (;;)
				{
					outer ^= dsjpgh.lkbdvi(1087);
					switch (outer)
					{
					case 146:
						switch (inner)
						{
						case -139:
							text = string.Format(dsjpgg.lkbdvf(20473), value.GetHashCode());
							inner = -26;
							break;
						case -138:
							inner = -25;
							break;
						case -137:
							text.Substring(dsjpgh.lkbdvi(1), text.Length - dsjpgh.lkbdvi(0));
							inner = dsjpew.wtkpsx(106);
							break;
						case -136:
							return dsjpgh.lkbdvi(0) != 0;
						default:
							outer = 2;
							continue;
						}
						inner ^= dsjpgh.lkbdvi(1087);
						outer = dsjpgh.lkbdvi(3);
						continue;
					case 147:
						inner = dsjpdj.paagiq(85);
						outer = dsjpgh.lkbdvi(13);
						continue;
					case 148:
						outer = 5;
						continue;
					case 149:
						inner ^= dsjpgh.lkbdvi(1087);
						outer = dsjpgh.lkbdvi(3);
						continue;
					default:
						outer = dsjpgh.lkbdvi(3);
						continue;
					}
				}
			}
			// Reached only while nwmnow is false.
			return dsjpcp.jukpnl(licenseKey, product);
		}
	}
}
