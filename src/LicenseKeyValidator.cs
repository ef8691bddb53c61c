/*
 * Checks a key by starting the check chain at LicenseKeyCheckStage1 with a starting seed. Any
 * exception thrown along the chain is turned into a LicensingException for the given product.
 */
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyValidator
{
    public static bool Validate(string licenseKey, dsjpek product)
    {
        try
        {
            // Each stage reduces and may XOR this seed before passing it on.
            ulong seed = (ulong)dsjpgh.lkbdvi(941);
            
            return LicenseKeyCheckStage1.Check(
                seed,
                licenseKey,
                product
            );
        }
        catch (Exception ex)
        {
            string message = ex.Message;
            
            // Guards against a null Message so Trim cannot throw NullReferenceException; only
            // product and the trimmed message are passed to the new exception.
            if (message == null) message = "";
            
            throw new LicensingException(
                product,
                message.Trim()
            );
        }
    }
}
