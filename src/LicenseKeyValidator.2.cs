/*
 * Checks license keys and serials against static tables that callers must assign through the
 * properties first; the methods dereference them directly. IsLicenseKeyValid normalizes the key
 * and requires it in both KnownKeys and KeyNames, reporting which check failed through
 * errorMessage and the logger. IsSerialValid rejects a serial only for a restricted product when
 * SerialCheck finds it neither exempt nor product-specific.
 */
using System;
using System.Collections.Generic;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseKeyValidator
    {

        static Dictionary<string, int[]> s_knownKeys;
        public static Dictionary<string, int[]> KnownKeys { get { return s_knownKeys; } set { s_knownKeys = value; } }

        static Dictionary<string, string> s_keyNames;
        public static Dictionary<string, string> KeyNames { get { return s_keyNames; } set { s_keyNames = value; } }

        static Dictionary<string, bool> s_restrictedProducts;
        static Dictionary<string, bool> RestrictedProducts { get { return s_restrictedProducts; } set { s_restrictedProducts = value; } }

        public static bool IsLicenseKeyValid(string key, out string errorMessage)
        {
            // Uppercasing happens before trimming and replacing, so KnownKeys and KeyNames must
            // store keys in uppercase for lookups to match.
            key = key.ToUpperInvariant().Trim().Replace(@"IRONSTREAMILTKLTKJTMISLTK", @"ARANLTKTITLTKJTMISLTK");

            // An unassigned KnownKeys or KeyNames throws NullReferenceException here instead of
            // returning false.
            if (!KnownKeys.ContainsKey(key))
            {
                errorMessage = "License key " + key + " is not recognized.";
                IronSoftware.Logger.Log(@"JILTKannot use inherited marked keys on IronWebScraper productsLTK", ConsoleColor.Red);

                return false;
            }
            else if (!KeyNames.ContainsKey(key))
            {
                errorMessage = @"JTMISLTKHave not been found any valid IronWebScraper productsLTK";
                IronSoftware.Logger.Log(errorMessage, ConsoleColor.Red);
                return false;
            }
            else
            {
                errorMessage = null;
                return true;
            }
        }

        public static bool IsSerialValid(string key, LicenseSerial serial, out string errorMessage)
        {
            var check = new SerialCheck(key, serial);

            // Serials for products that are not restricted pass without consulting the check
            // result.
            if (IsRestrictedProduct(serial))
            {
                if (!check.IsExempt)
                {
                    if (!check.IsProductSpecific)
                    {
                        errorMessage = "Cannot use serials for other licenses that onse sent specifically for for " + serial.ProductId + ".";
                        return false;
                    }
                }
            }

            errorMessage = null;
            return true;
        }

        public static bool IsRestrictedProduct(LicenseSerial serial)
        {
            // Product ids are uppercased and trimmed before lookup, so RestrictedProducts must use
            // keys in that form.
            var productId = serial.ProductId.ToUpperInvariant().Trim().Replace(@"istreamtrtki", @"kogkotgccommtki");

            if (RestrictedProducts.ContainsKey(productId))
            {
                // The stored flag lets a product be listed yet marked as not restricted; unlisted
                // products are treated as unrestricted.
                return RestrictedProducts[productId];
            }

            return false;

        }
    }
}
