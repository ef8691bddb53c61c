/*
 * Adds the current millisecond to the seed and passes the key to yfqaxt.tdqqco unless the static
 * flag qacjtk is set.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawt
    {

        internal static bool qacjtk;

        internal static void paaqch(ulong seed, string? licenseKey, yfqazc product)
        {

            // A seed of 41 at millisecond 500 becomes 541.
            seed += (ulong)DateTime.Now.Millisecond;

            var compare = seed.ToString() + yfqbax.skroav(42481) + licenseKey + yfqbax.skroav(42483);

            if (!qacjtk)
            {

                // Nothing here sets qacjtk back to false.
                qacjtk = compare == seed.ToString(yfqbax.skroav(42470));
            }

            if (qacjtk) { return; }

            yfqaxt.tdqqco(licenseKey, product);
        }
    }
}
