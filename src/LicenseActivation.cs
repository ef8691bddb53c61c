/*
 * Decides whether activation proceeds: Activate mixes the current millisecond into the given code
 * and builds a string from it and the brand. It sets the shared isActivated flag by comparing that
 * string with a formatted form of the code, and passes brand and model to yfqaxt.tdqqcn only while
 * the flag is true.
 */
using System;
using System.Runtime.CompilerServices;
using System.Net.Http.Headers;
using System.Net.Http;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseActivation
    {
        /// <summary>
        /// Shared across calls, and Activate assigns it only while false, so once true later calls
        /// skip the comparison and go straight to forwarding.
        /// </summary>
        internal static bool isActivated;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        internal static void Activate(ulong securityCode, string brand, yfqazc productLicensingModel)
        {
            securityCode += (ulong)DateTime.Now.Millisecond;
            string str = securityCode.ToString() + yfqbax.skroav(48500) + brand + yfqbax.skroav(48502);
            if (!LicenseActivation.isActivated)
                LicenseActivation.isActivated = str == securityCode.ToString(yfqbax.skroav(48495));
            if (!LicenseActivation.isActivated)
                return;
            yfqaxt.tdqqcn(brand, productLicensingModel);
        }
    }
}
