/*
 * Validates a license key for a product through another routine, seeded by a looked-up value, and
 * rethrows any failure as a LicensingException.
 */
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
	internal static class LicenseCheckState
	{
		internal static bool Verified;
	}
	internal static class LicenseKeyValidator
	{
		public static bool TryValidate(string licenseKey, hajijd product, out string message)
		{
			// Assigned before the try so the catch can read it even if the call throws early.
			message = "";
			try
			{
				ulong seed = (ulong)hajikz.qwgphv(572);
				return hajidk.ppxhoq(seed, licenseKey, product, out message);
			}
			catch (Exception ex)
			{
				// Trim removes the leading space left when message is still empty.
				throw new LicensingException(product, (message + hajiky.qwgphs(42040) + ex.Message).Trim());
			}
		}
	}
}
