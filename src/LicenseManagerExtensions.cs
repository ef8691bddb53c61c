using System;
using IronOcr.Extensions;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseManagerExtensions
    {
        /// <summary>
        /// Helper method to check for valid license key
        /// </summary>
        /// <param name="key">License key string to check</param>
        /// <param name="productName">Enum of the product to check</param>
        /// <output name="outputMessage">Message for any exceptions</output>
        /// <exception cref="LicensingException">Throws exception if the key check itself fails.</exception>
        public static bool ValidateKey(string key, LicenseManager.Product productName, out string outputMessage)
        {
            // The out parameter is set before the try so the catch can always read it, even if the
            // inner check throws before assigning it.
            outputMessage = "";
            try
            {
                // The seed comes from the table entry, not a literal, and is cast to ulong for the
                // inner check.
                var implementedLicenseVerification = (ulong)IntegerTable.Get(38);
                return UInt64Extensions.ValidateKey(implementedLicenseVerification, key, productName, out outputMessage);
            }
            catch (Exception ex)
            {
                // outputMessage holds whatever the inner check wrote before it threw. Trim drops
                // the surrounding whitespace left when that message is empty.
                throw new LicensingException(productName, (outputMessage + StringTable.Get(42959) + ex.Message).Trim());
            }
        }
    }
}
