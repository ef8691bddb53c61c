/*
 * Checks a license key for a product by passing a seed from yfqbay.skroay to yfqatj.mhqvos, and
 * rethrows any failure as a LicensingException.
 */
using System;
using IronSoftware.Exceptions;
#nullable enable
namespace Iron.WebScraper.Extensions
{
    internal static class yfqati
    {
        public static bool bcyabs(string? licenseKey, yfqazc product, out string? message)
        {
            message = "";
            try {
                ulong seed = (ulong)yfqbay.skroay(572);
                return yfqatj.mhqvos(seed, licenseKey, product, out message);
            }
            catch (Exception ex) {
                // Joins any message already set with a fetched separator text and the exception
                // text, then trims the result.
                throw new LicensingException(product, (message + yfqbax.skroav(49113) + ex.Message).Trim());
            }
        }
    }
}
