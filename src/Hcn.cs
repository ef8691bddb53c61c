using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseKeyRegistrar
    {
        internal static bool isValid;

        internal static void Register(ulong seed, string licenseKey, hajijd product)
        {
            // Adds the current millisecond (0 to 999) to the seed, so the composed text below
            // changes from call to call.
            seed += (ulong)DateTime.Now.Millisecond;
            string text = seed.ToString() + hajiky.qwgphs(42632) + licenseKey + hajiky.qwgphs(42634);
            if (!isValid)
            {
                // isValid is static and is never reset here, so once it is true, later calls skip
                // this comparison and go straight to registration.
                isValid = text == seed.ToString(hajiky.qwgphs(42650));
            }
            if (!isValid)
            {
                return;
            }
            hajihu.qxblax(licenseKey, product);
        }
    }
    internal static class LicenseGuard
    {
        public static bool Validate(string licenseKey, hajijd product)
        {
            try
            {
                ulong num = (ulong)hajikz.qwgphv(453);
                return hajicl.mlmixd(num, licenseKey, product);
            }
            catch (Exception ex)
            {
                // Any failure in the check is rethrown as a LicensingException for the same
                // product.
                hajijd failedProduct = product;
                string text;
                // The exception message is used when it is not null, otherwise a fallback text is
                // used; either way it is trimmed.
                if ((text = ex.Message) == null)
                {
                    text = hajiky.qwgphs(42655);
                }
                throw new LicensingException(failedProduct, text.Trim());
            }
        }
    }
}
