/*
 * Reduces value, then a first loop either hands it at once to dsjoyj.dmctoy when it reaches a
 * bound, or sets mixValue to decide on an XOR. A second loop hashes the formatted remainder, may
 * write message, and ends by forwarding or by returning dsjpgh.lkbdvi(1) != 0. Both loops pick
 * their branches by XORing an integer with a mask each pass.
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
	internal static class dsjoyi
	{
		internal static bool qbekto(ulong value, string? licenseKey, dsjpek product, out string? message)
		{
			// message is set to empty first so it is assigned on every return path.
			message = string.Empty;
			int hash = 0;
			value %= (ulong)dsjpgh.lkbdvi(582);
			int outer = dsjpgh.lkbdvi(1);
			bool mixValue;
			for (;;)
			{
				outer ^= dsjpgh.lkbdvi(1088);
				if (outer == 147)
				{
					// When this secondary remainder meets its threshold, the first loop ends with
					// no XOR.
					if (value % (ulong)dsjpgh.lkbdvi(584) >= (ulong)dsjpgh.lkbdvi(13))
					{
						mixValue = false;
						break;
					}
					outer = 3;
				}
				else if (outer == 148)
				{
					outer = 1;
				}
				else if (outer == 149)
				{
					// Values at or above this bound skip the XOR and hashing and are forwarded.
					if (value >= (ulong)dsjpgh.lkbdvi(583))
					{
						return dsjoyj.dmctoy(value, licenseKey, product, out message);
					}
					outer = 6;
				}
				else if (outer == 150)
				{
					mixValue = true;
					break;
				}
				else
				{
					outer = dsjpgh.lkbdvi(1);
				}
			}
			if (mixValue)
			{
				value ^= (ulong)dsjpgh.lkbdvi(585);
			}
			// The remainder is formatted and hashed, but the original value is what gets
			// forwarded.
			ulong remainder = value % (ulong)dsjpgh.lkbdvi(586);
			int inner = dsjpgh.lkbdvi(2);
			for (;;)
			{
				inner ^= dsjpgh.lkbdvi(1085);
				switch (inner)
				{
				case 140:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					inner = 26;
					break;
				case 141:
					hash = remainder.ToString(dsjpgg.lkbdvf(19987)).GetHashCode();
					inner = 5;
					break;
				case 142:
					// A hash such as -5 gives two characters and 123456 gives six, so the count
					// depends on the hash.
					if ((hash.ToString() + dsjpgg.lkbdvf(20015)).ToArray().Count() >= dsjpgh.lkbdvi(3))
					{
						return dsjoyj.dmctoy(value, licenseKey, product, out message);
					}
					inner = 27;
					break;
				case 143:
					inner = 4;
					break;
				case 144:
					// This message is what the caller receives when this method returns
					// dsjpgh.lkbdvi(1) != 0 itself.
					message = string.Format(dsjpgg.lkbdvf(20023), value);
					inner = 7;
					break;
				case 145:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					inner = dsjpgh.lkbdvi(2);
					break;
				}
			}
		}
	}
}
