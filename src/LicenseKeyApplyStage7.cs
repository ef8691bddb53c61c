/*
 * Adds the current millisecond to the seed and builds a combined string from the seed and the key.
 * Only once the static IsCleared flag is true does it call dsjpcp.jukpno with the key and product.
 */
using System;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage7
{
    /// <summary>
    /// Static and never reset in this class, so once true it stays true for the process and later
    /// calls skip the comparison.
    /// </summary>
    internal static bool IsCleared;

    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        seed += (ulong)DateTime.Now.Millisecond;
        
        string combined = seed.ToString() + dsjpgg.lkbdvf(21696) + licenseKey + dsjpgg.lkbdvf(21698);
        
        if (!IsCleared)
        {
            IsCleared = combined == seed.ToString(dsjpgg.lkbdvf(21717));
        }
        
        
        if (!IsCleared) return;
        
        dsjpcp.jukpno(
            licenseKey,
            product
        );
    }
}
