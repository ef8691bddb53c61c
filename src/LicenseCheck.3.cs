/*
 * Validates a license key for a context through hajhyz.pgjtmb and reports any failure as a
 * LicensingException.
 */
#pragma warning disable
namespace Iron.WebScraper.Extensions
{
    using global::System;
    using hajikz_txt;

    internal static partial class LicenseCheck
    {
        public static bool Validate(global::System.String licenseKey , hajijd licenseContext , out global::System.String message )
        {
            // Assigned first, so message has a value for the catch if the call throws before
            // writing it.
            message = hajikj.qetalX(48);
            try
            {
                global::System.UInt64 seed = (global::System.UInt64)hajikz.qwgphv(39);
                return hajhyz.pgjtmb(seed , licenseKey , licenseContext , out message );
            }

            catch (global::System.Exception ex )
            {
                // Failures from the seed lookup or validation are rethrown with the context and a
                // trimmed message ending in the exception's text.
                throw new global::IronSoftware.Exceptions.LicensingException(licenseContext, (message + hajiky.qwgphs(44303) + ex.Message).Trim());
            }
        }
    }
}
