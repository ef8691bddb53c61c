/*
 * Public entry that starts the chain at dsjoyf.bmvjvc with a seed from dsjpgh.lkbdvi(571) and
 * turns any exception into a LicensingException for the product.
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
	internal static class dsjoye
	{
		public static bool hjogrx(string? licenseKey, dsjpek product, out string? message)
		{
			message = "";
			bool result;
			try
			{
				ulong seed = (ulong)dsjpgh.lkbdvi(571);
				result = dsjoyf.bmvjvc(seed, licenseKey, product, out message);
			}
			catch (Exception innerException)
			{
				// message holds whatever the chain wrote before the throw, because out arguments
				// are passed by reference; Trim removes surrounding spaces when it is empty.
				throw new LicensingException(product, (message + dsjpgg.lkbdvf(19993) + innerException.Message).Trim());
			}
			return result;
		}
	}
}
