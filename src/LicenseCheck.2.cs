/*
 * Asks yfqask.ewdupk whether the secure code and model are licensed, using a ulong code from
 * yfqbay.skroay(453), and turns any failure into a LicensingException carrying the model.
 */
using System;
using System.Runtime.CompilerServices;
using System.Net.Http.Headers;
using System.Net.Http;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseCheck
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool IsLicensed(string secureCode, yfqazc model)
        {
            try
            {
                ulong securityCode = (ulong)yfqbay.skroay(453);
                return yfqask.ewdupk(securityCode, secureCode, model);
            }
            catch (Exception ex)
            {
                yfqazc model1 = model;
                string str = ex.Message;
                // A null message becomes empty so that Trim cannot throw inside the catch and hide
                // the original failure.
                if (str == null)
                    str = "";
                throw new LicensingException(model1, str.Trim());
            }
        }
    }
}
