/*
 * Starts the lyawes chain with a lookup-derived seed and turns any exception into a
 * LicensingException carrying the product and trimmed message.
 */
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
	internal static class lyawer
	{
		public static bool dgifwz(string licenseKey, lyawhb product)
		{
			bool result;
			try
			{
				ulong seed = (ulong)lyawix.bsyjqw(941);
				result = lyawes.blckqw(seed, licenseKey, product);
			}
			catch (Exception ex)
			{
				// A null message becomes an empty string before trimming.
				throw new LicensingException(product, (ex.Message ?? "").Trim());
			}
			return result;
		}
	}
}
