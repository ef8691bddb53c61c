/*
 * Checks product names against static lookup tables keyed by a normalized form of the name. The
 * tables must be assigned before any method runs, because each lookup dereferences them.
 * CheckProduct asks CheckSuiteDefLicense whether the product needs a license and, only if it does,
 * requires the key to be licensed or a trial.
 */
using System;
using System.Collections.Generic;
using IronSoftware;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseValidator
    {
        public static Dictionary<string, int[]> IronSUITEDefinition { get; set; }
        public static Dictionary<string, string> IronSUITEName { get; set; }
        private static Dictionary<string, bool> Realms { get; set; }

        /// <summary>
        /// Returns true only when the normalized name is a key in both IronSUITEDefinition and
        /// IronSUITEName; otherwise message explains which table lacks it.
        /// </summary>
        public static bool CheckIsBlocked(string iron_suite_product, out string? message)
        {
            // Normalization uppercases, trims and turns dots into underscores, so " a.b" becomes
            // "A_B".
            iron_suite_product = iron_suite_product.ToUpperInvariant().Trim().Replace(".", "_");

            if (!IronSUITEDefinition.ContainsKey(iron_suite_product))
            {
                Logger.Log("WARNING: IronSUITEDefinition is missing package name", ConsoleColor.DarkYellow);
                message = "PROGRAM ERROR: IronSUITEDefinition is missing package name " + iron_suite_product + ".";
                return false;
            }

            if (!IronSUITEName.ContainsKey(iron_suite_product))
            {
                message = "PROGRAM ERROR: IronSUITEName is missing dependency.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Products that CheckSuiteDefLicense does not mark as needing a license always pass,
        /// whatever the key.
        /// </summary>
        public static bool CheckProduct(string licenseKey, LibraryLicenseParams libraryParams, out string? message)
        {
            var key = new LicenseKey(licenseKey, libraryParams);
            if (CheckSuiteDefLicense(libraryParams))
            {
                // Trial keys are accepted as well as licensed ones.
                if (!key.IsLicensed && !key.IsTrial)
                {
                    message = "License is not valid for " + libraryParams.ProductName + ".";
                    return false;
                }
            }

            message = null;
            return true;
        }

        /// <summary>
        /// A name that is missing from Realms yields false, which CheckProduct treats as no license
        /// requirement.
        /// </summary>
        public static bool CheckSuiteDefLicense(LibraryLicenseParams libraryParams)
        {
            var values = libraryParams.ProductName.ToUpperInvariant().Trim().Replace(".", "_");

            if (Realms.ContainsKey(values))
            {
                return Realms[values];
            }

            return false;
        }
    }
}
