/*
 * Follows the same shape as dsjoxw.rtwtpg with its own moduli and masks. value is reduced and
 * possibly XORed, then either passed to dsjoxy.kisfai or, inside a loop steered by two XOR-masked
 * integers, turned into dsjpgh.lkbdvi(1) != 0. licenseKey and product pass through unread.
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
	internal static class dsjoxx
	{
		internal static bool wjgggh(ulong value, string? licenseKey, dsjpek product)
		{
			value %= (ulong)dsjpgh.lkbdvi(545);
			// When the reduced value is at or above this bound, the loop is skipped and the value
			// is forwarded unchanged by the XOR step.
			if ((decimal)value < dsjpgh.lkbdvi(178))
			{
				if (value % (ulong)dsjpgh.lkbdvi(546) < (ulong)dsjpgh.lkbdvi(461))
				{
					// Applied only when the secondary remainder is under its threshold, so the
					// forwarded value depends on both tests.
					value ^= (ulong)dsjpgh.lkbdvi(547);
				}
				// remainder only feeds the formatted text, whose length the check in the loop
				// compares.
				ulong remainder = value % (ulong)dsjpgh.lkbdvi(548);
				string? text = null;
				int inner = dsjpfo.tpinwf(129);
				int outer = dsjpgh.lkbdvi(13);
				for (;;)
				{
					// Each assignment to outer below names the next case only after this XOR with
					// the mask.
					outer ^= dsjpgh.lkbdvi(764);
					switch (outer)
					{
					case 139:
						switch (inner)
						{
						case -133:
							text = remainder.ToString(dsjpgg.lkbdvf(20368));
							inner = -254;
							break;
						case -132:
							inner = dsjpen.ewkdxz(137);
							break;
						case -131:
							// The character count of text plus the suffix decides between
							// forwarding now and moving inner to another state.
							if ((text + dsjpgg.lkbdvf(20370)).ToArray().Count() >= dsjpgh.lkbdvi(3))
							{
								return dsjoxy.kisfai(value, licenseKey, product);
							}
							inner = -255;
							break;
						case -130:
							return dsjpgh.lkbdvi(1) != 0;
						default:
							outer = 6;
							continue;
						}
						// The fall-through after the inner switch and the separate outer case
						// apply the same XOR, so inner advances alike by either route.
						inner ^= dsjpgh.lkbdvi(1004);
						outer = dsjpgh.lkbdvi(0);
						continue;
					case 140:
						inner = dsjpfo.tpinwf(129);
						outer = dsjpgh.lkbdvi(13);
						continue;
					case 141:
						outer = 7;
						continue;
					case 142:
						inner ^= dsjpgh.lkbdvi(1004);
						outer = dsjpgh.lkbdvi(0);
						continue;
					default:
						outer = dsjpgh.lkbdvi(0);
						continue;
					}
				}
			}
			return dsjoxy.kisfai(value, licenseKey, product);
		}
	}
}
