/*
 * Reduces value with its own modulus, then a first loop either forwards to dsjoyh.kvunlc when
 * value reaches a bound or sets mixValue to decide on an XOR. A second loop hashes the formatted
 * remainder, may write message, and ends by forwarding or by returning dsjpgh.lkbdvi(1) != 0. Both
 * loops are steered by an integer XOR-masked on every pass.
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
	internal static class dsjoyg
	{
		internal static bool lixyiv(ulong value, string? licenseKey, dsjpek product, out string? message)
		{
			// message is reset here, so anything a caller wrote before forwarding is lost.
			message = string.Empty;
			int hash = 0;
			value %= (ulong)dsjpgh.lkbdvi(576);
			int outer = dsjpew.wtkpsx(101);
			bool mixValue;
			for (;;)
			{
				// Each assigned value of outer selects the branch that equals it XOR this mask.
				outer ^= dsjpgh.lkbdvi(66);
				if (outer == -135)
				{
					// A reduced value at or above this bound skips the rest and is forwarded
					// unchanged.
					if (value >= (ulong)dsjpgh.lkbdvi(577))
					{
						return dsjoyh.kvunlc(value, licenseKey, product, out message);
					}
					outer = -12;
				}
				else if (outer == -134)
				{
					outer = -11;
				}
				else if (outer == -133)
				{
					// A secondary remainder at or above its threshold breaks out without the XOR.
					if (value % (ulong)dsjpgh.lkbdvi(524) >= (ulong)dsjpgh.lkbdvi(14))
					{
						mixValue = false;
						break;
					}
					outer = dsjpfo.tpinwf(117);
				}
				else if (outer == -132)
				{
					mixValue = true;
					break;
				}
				else
				{
					outer = dsjpew.wtkpsx(101);
				}
			}
			if (mixValue)
			{
				value ^= (ulong)dsjpgh.lkbdvi(578);
			}
			// remainder is only formatted and hashed; the forwarded value is value itself.
			ulong remainder = value % (ulong)dsjpgh.lkbdvi(440);
			int inner = dsjpen.ewkdxz(125);
			for (;;)
			{
				inner ^= dsjpgh.lkbdvi(1085);
				switch (inner)
				{
				case -125:
					hash = remainder.ToString(dsjpgg.lkbdvf(20426)).GetHashCode();
					inner = dsjpen.ewkdxz(126);
					break;
				case -124:
					// For example, a hash of 42 gives two characters and -98765 gives six, and the
					// suffix adds the same amount to both.
					if ((hash.ToString() + dsjpgg.lkbdvf(20420)).ToArray().Count() >= dsjpgh.lkbdvi(3))
					{
						return dsjoyh.kvunlc(value, licenseKey, product, out message);
					}
					inner = -243;
					break;
				case -123:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					inner = -253;
					break;
				case -122:
					// The formatted message is kept only if this method returns its own result
					// rather than forwarding.
					message = string.Format(dsjpgg.lkbdvf(20445), value);
					inner = -242;
					break;
				case -121:
					inner = -244;
					break;
				case -120:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					inner = dsjpen.ewkdxz(125);
					break;
				}
			}
		}
	}
}
