/*
 * Reduces value, then a first loop forwards to dsjoyi.qbekto when value reaches a bound, or sets
 * mixValue to choose whether to XOR it. A second loop formats and hashes the remainder, may write
 * message, and ends by forwarding or by returning dsjpgh.lkbdvi(1) != 0. Both loops use XOR-masked
 * integers on each pass to pick the branch to run.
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
	internal static class dsjoyh
	{
		internal static bool kvunlc(ulong value, string? licenseKey, dsjpek product, out string? message)
		{
			// message is cleared on entry, discarding any text from the calling method.
			message = string.Empty;
			int hash = 0;
			value %= (ulong)dsjpgh.lkbdvi(28);
			int outer = dsjpew.wtkpsx(118);
			// Assigned on every break from the first loop, so it is definite when tested.
			bool mixValue;
			for (;;)
			{
				outer ^= dsjpgh.lkbdvi(1088);
				if (outer == -142)
				{
					if (value % (ulong)dsjpgh.lkbdvi(43) >= (ulong)dsjpgh.lkbdvi(37))
					{
						mixValue = false;
						break;
					}
					outer = -32;
				}
				else if (outer == -141)
				{
					outer = -26;
				}
				else if (outer == -140)
				{
					// At or above this bound the value goes on to dsjoyi.qbekto without mixing.
					if (value >= (ulong)dsjpgh.lkbdvi(579))
					{
						return dsjoyi.qbekto(value, licenseKey, product, out message);
					}
					outer = dsjpdj.paagiq(90);
				}
				else if (outer == -139)
				{
					mixValue = true;
					break;
				}
				else
				{
					outer = dsjpew.wtkpsx(118);
				}
			}
			if (mixValue)
			{
				// XOR with a fixed number changes value's remainder, so it changes what the second
				// loop formats.
				value ^= (ulong)dsjpgh.lkbdvi(580);
			}
			ulong remainder = value % (ulong)dsjpgh.lkbdvi(581);
			int inner = dsjpdj.paagiq(98);
			for (;;)
			{
				inner ^= dsjpgh.lkbdvi(66);
				switch (inner)
				{
				case -138:
					inner = -7;
					break;
				case -137:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					inner = -12;
					break;
				case -136:
					message = string.Format(dsjpgg.lkbdvf(20468), value);
					inner = -8;
					break;
				case -135:
					// The hash's digit count plus the suffix length decides between forwarding now
					// and moving on.
					if ((hash.ToString() + dsjpgg.lkbdvf(19975)).ToArray().Count() >= dsjpgh.lkbdvi(3))
					{
						return dsjoyi.qbekto(value, licenseKey, product, out message);
					}
					inner = -9;
					break;
				case -134:
					// The hash depends on both the format string and the remainder it formats.
					hash = remainder.ToString(dsjpgg.lkbdvf(19999)).GetHashCode();
					inner = dsjpew.wtkpsx(101);
					break;
				case -133:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					inner = dsjpdj.paagiq(98);
					break;
				}
			}
		}
	}
}
