/*
 * Checks a license key for a product through cnblub.gofuoh, turning any exception into a
 * LicensingException that carries the product and the trimmed message.
 */
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
	internal static class LicenseKeyValidator
	{
		public static bool IsValid(string licenseKey, cnblwk product)
		{
			bool result;
			try
			{
				ulong seed = (ulong)cnblyg.ternee(941);
				result = cnblub.gofuoh(seed, licenseKey, product);
			}
			catch (Exception ex)
			{
				cnblwk failedProduct = product;
				string s;
				// A null message becomes empty so that Trim cannot throw.
				if ((s = ex.Message) == null)
				{
					s = "";
				}
				throw new LicensingException(failedProduct, s.Trim());
			}
			return result;
		}
	}
}
