/*
 * Reduces value, then a first loop either forwards at once to dsjoyg.lixyiv when value reaches a
 * bound, or decides whether value gets XORed. A second loop hashes the formatted remainder, may
 * format message from value, and either forwards or returns dsjpgh.lkbdvi(1) != 0. The first loop
 * exits through return or a break that sets mixValue; the second exits only through return.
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
	internal static class dsjoyf
	{
		internal static bool bmvjvc(ulong value, string? licenseKey, dsjpek product, out string? message)
		{
			// As an out parameter, message must be assigned before any return; the forward call
			// hands it to dsjoyg.lixyiv, which resets it to empty on entry.
			message = string.Empty;
			int hash = 0;
			value %= (ulong)dsjpgh.lkbdvi(572);
			int outer = dsjpgh.lkbdvi(4);
			// Every break from the first loop assigns mixValue first, so it is definitely assigned
			// when tested below.
			bool mixValue;
			for (;;)
			{
				outer ^= dsjpgh.lkbdvi(1090);
				if (outer == 137)
				{
					// A secondary remainder at or above the threshold ends the loop without
					// mixing.
					if (value % (ulong)dsjpgh.lkbdvi(425) >= (ulong)dsjpgh.lkbdvi(37))
					{
						mixValue = false;
						break;
					}
					outer = dsjpgh.lkbdvi(13);
				}
				else if (outer == 138)
				{
					// Values at or above the bound skip mixing and hashing and are forwarded as
					// reduced.
					if (value >= (ulong)dsjpgh.lkbdvi(573))
					{
						return dsjoyg.lixyiv(value, licenseKey, product, out message);
					}
					outer = 1;
				}
				else if (outer == 139)
				{
					outer = 3;
				}
				else if (outer == 140)
				{
					mixValue = true;
					break;
				}
				else
				{
					outer = dsjpgh.lkbdvi(4);
				}
			}
			if (mixValue)
			{
				value ^= (ulong)dsjpgh.lkbdvi(574);
			}
			ulong remainder = value % (ulong)dsjpgh.lkbdvi(575);
			int inner = dsjpgh.lkbdvi(15);
			for (;;)
			{
				inner ^= dsjpgh.lkbdvi(1089);
				switch (inner)
				{
				case 136:
					inner = 5;
					break;
				case 137:
					// The sign and size of hash set its text length: 7 gives one character,
					// -1234567 gives eight, so the count depends on the hash.
					if ((hash.ToString() + dsjpgg.lkbdvf(19994)).ToArray().Count() >= dsjpgh.lkbdvi(3))
					{
						return dsjoyg.lixyiv(value, licenseKey, product, out message);
					}
					inner = dsjpgh.lkbdvi(2);
					break;
				case 138:
					// hash comes from the string's GetHashCode, so it changes with the format
					// string and the remainder.
					hash = remainder.ToString(dsjpgg.lkbdvf(20013)).GetHashCode();
					inner = 4;
					break;
				case 139:
					// message contains the reduced and possibly mixed value, but it is replaced if
					// the chain is forwarded.
					message = string.Format(dsjpgg.lkbdvf(20004), value);
					inner = 1;
					break;
				case 140:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					inner = 0;
					break;
				case 141:
					return dsjpgh.lkbdvi(1) != 0;
				default:
					inner = dsjpgh.lkbdvi(15);
					break;
				}
			}
		}
	}
}
