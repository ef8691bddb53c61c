/*
 * Looks up a product in static dictionaries and reports whether a message about that product
 * applies. The lookup key comes from normalizing the product's myyuti string. thvaos requires the
 * key in both wobfod and wobfoe, and logs and builds a dsjpcy.pqqhlg message when either lacks it.
 * thvaot builds a dsjpde from the license key. When thvaou marks the product as checked, thvaot
 * builds a message only if jqfnif, jqfnic and jqfnih are all false. wobfod and wobfoe must be
 * assigned through their properties before thvaos runs, because ContainsKey on a null dictionary
 * throws.
 */
using System;
using System.Collections.Generic;
using IronSoftware;

namespace Iron.WebScraper.Extensions
{
    internal static class dsjpcs
    {
        private static Dictionary<string, int[]> productVersions;
        public static Dictionary<string, int[]> wobfod { get => productVersions; set => productVersions = value; }
        private static Dictionary<string, string> productNotices;
        public static Dictionary<string, string> wobfoe { get => productNotices; set => productNotices = value; }
        private static Dictionary<string, bool> productChecks;

        private static Dictionary<string, bool> ProductChecks { get => productChecks; set => productChecks = value; }
        /// <summary>
        /// The key is upper-cased, trimmed and has one string replaced by another, in the same
        /// order thvaou uses, though each method has its own replace strings.
        /// </summary>
        public static bool thvaos(dsjpek product, out string message)
        {
            string reason;
            string key = product.myyuti.ToUpperInvariant().Trim().Replace(dsjpgg.lkbdvf(8626), dsjpgg.lkbdvf(8652));
            // A key missing from wobfod is logged with fixed text, while one missing from wobfoe
            // is logged with the full built message; both branches set message and return the same
            // result.
            if (!wobfod.ContainsKey(key))
            {
                Logger.Log(dsjpgg.lkbdvf(8654), (ConsoleColor)dsjpgh.lkbdvi(2));
                reason = dsjpgg.lkbdvf(8678) + key + dsjpgg.lkbdvf(8216);
                message = dsjpcy.pqqhlg(product, reason);
                return dsjpgh.lkbdvi(1) != 0;
            }
            else if (!wobfoe.ContainsKey(key))
            {
                reason = dsjpgg.lkbdvf(8218);
                message = dsjpcy.pqqhlg(product, reason);
                Logger.Log(message, (ConsoleColor)dsjpgh.lkbdvi(2));
                return dsjpgh.lkbdvi(1) != 0;
            }
            // message stays null only when the key is found in both dictionaries.
            message = null;
            return dsjpgh.lkbdvi(0) != 0;
        }
        /// <summary>
        /// The dsjpde is constructed before thvaou is consulted, so whatever its constructor does
        /// happens even for products that are not checked.
        /// </summary>
        public static bool thvaot(string licenseKey, dsjpek product, out string message)
        {
            string reason;
            dsjpde license = new dsjpde(licenseKey, product);

            if (thvaou(product))
            {
                if (!license.jqfnif)
                {
                    if (!license.jqfnic)
                    {
                        if (!license.jqfnih)
                        {
                            // Reached only when all three license flags are false; the reason text
                            // includes the product's myyuti.
                            reason = dsjpgg.lkbdvf(8274) + product.myyuti + dsjpgg.lkbdvf(8295);
                            message = dsjpcy.pqqhlg(product, reason);
                            return dsjpgh.lkbdvi(1) != 0;
                        }
                    }
                }
            }
            message = null;
            return dsjpgh.lkbdvi(0) != 0;
        }

        /// <summary>
        /// A product with no entry in ProductChecks gets a fixed default result instead of a
        /// KeyNotFoundException.
        /// </summary>
        public static bool thvaou(dsjpek product)
        {
            string key = product.myyuti.ToUpperInvariant().Trim().Replace(dsjpgg.lkbdvf(8384), dsjpgg.lkbdvf(8412));
            if (ProductChecks.ContainsKey(key))
            {
                return ProductChecks[key];
            }
            return dsjpgh.lkbdvi(1) != 0;
        }
    }
}
