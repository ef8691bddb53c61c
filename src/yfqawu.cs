/*
 * Starts the chain with a seed read from the yfqbay table and returns its result. Any exception is
 * rethrown as a LicensingException that carries the product and the trimmed message.
 */
#nullable enable
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawu
    {
        public static bool rwmmql(string? licenseKey, yfqazc product)
        {
            try
            {

                ulong pptr = (ulong)yfqbay.skroay(942);

                return yfqawv.nnykdr(pptr, licenseKey, product);
            }
            catch (Exception ex)
            {
                // A null message becomes an empty string.
                throw new LicensingException(product, ex.Message?.Trim() ?? "");
            }

        }
    }
}
