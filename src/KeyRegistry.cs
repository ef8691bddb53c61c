/*
 * Validates license keys and per-product entitlement against dictionaries that callers must assign
 * before use. A key passes IsKnownKey only if its normalized form is in both KeyParameters and
 * KeyTexts. CheckProduct enforces anything only for products whose normalized name is flagged true
 * in ProductFlags.
 */
using System;
using System.Collections.Generic;

namespace Iron.WebScraper.Extensions
{
    internal static class KeyRegistry
    {

        public static Dictionary<string, int[]> KeyParameters { get; set; }
        public static Dictionary<string, string> KeyTexts { get; set; }
        private static Dictionary<string, bool> ProductFlags { get; set; }
        /// <summary>
        /// License Checker
        /// </summary>
        public static bool IsKnownKey(string licenseKey, out string licenseMessage)
        {
            // Normalizes before lookup, so keys differing only in case, outer whitespace or the
            // replaced substring resolve to the same entry.
            licenseKey = licenseKey.ToUpperInvariant().Trim().Replace(cnblyf.terneb(19815),
                cnblyf.terneb(19813));
            if (!KeyParameters.ContainsKey(licenseKey))
            {
                IronSoftware.Logger.Log(cnblyf.terneb(19811), ConsoleColor.Red);
                licenseMessage = cnblyf.terneb(19887) + licenseKey + cnblyf.terneb(19948);
                return false;
            }

            if (!KeyTexts.ContainsKey(licenseKey))
            {
                licenseMessage = cnblyf.terneb(19946);
                IronSoftware.Logger.Log(licenseMessage, ConsoleColor.Red);
                return false;
            }

            licenseMessage = null;
            return true;
        }

        public static bool CheckProduct(string licenseKey, cnblwk product, out string message)
        {
            var keyCheck = new cnblvn(licenseKey, product);
            // An unflagged or unlisted product passes without inspecting the key. A flagged one
            // fails only when both wxaosq and wxaosn are false.
            if (IsProductFlagged(product))
            {
                if (!keyCheck.wxaosq)
                {
                    if (!keyCheck.wxaosn)
                    {
                        message = cnblyf.terneb(19473) + product.vcejuw + cnblyf.terneb(19572);
                        return false;
                    }
                }
            }

            message = null;
            return true;
        }

        public static bool IsProductFlagged(cnblwk product)
        {
            var productName = product.vcejuw.ToUpperInvariant().Trim().Replace(cnblyf.terneb(19545), cnblyf.terneb(19543));
            if (ProductFlags.ContainsKey(productName))
            {
                return ProductFlags[productName];
            }

            return false;
        }
    }
}
