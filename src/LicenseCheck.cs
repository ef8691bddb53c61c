/*
 * Checks a license key against a seed read from a constant table, and turns any validation error
 * into a licensing exception.
 */
#nullable enable
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseCheck
    {
        public static bool Validate(string? licenseKey, LicenseLogger logger, out string? message)
        {
            message = "";
            try
            {
                ulong seed = (ulong)ConstantTable.GetInt(39);
                return LicenseKeyValidator.ValidateKey(seed, licenseKey, logger, out message);
            }
            catch (Exception ex)
            {
                // Joins message, empty unless the validator set it before throwing, with the
                // caught error text, then trims the result.
                throw new LicensingException(logger, (message + StringTable.GetString(47040) + ex.Message).Trim());
            }
        }
    }
}
