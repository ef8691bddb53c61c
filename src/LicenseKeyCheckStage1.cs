/*
 * Starts the check chain. It reduces the seed, and only when the reduced value is below a bound it
 * may XOR the seed and runs a two-level dispatcher. The dispatcher either returns a bool directly
 * or sets forward and falls through. On every non-returning path the seed, as changed here, goes
 * to LicenseKeyCheckStage2, and that stage's result is returned unchanged. licenseKey and product
 * are passed on without being read.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage1
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        seed %= (ulong)dsjpgh.lkbdvi(942);

        // The ulong seed is promoted to decimal for this comparison. A seed at or above the bound
        // skips the whole block and moves on with only the modulo applied.
        if (seed < new decimal(dsjpgh.lkbdvi(508)))
        {
            // The XOR happens only when this remainder is below the second bound, so the next
            // stage may receive either form of the seed.
            if (seed % (ulong)dsjpgh.lkbdvi(482) < (ulong)dsjpgh.lkbdvi(554))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(943);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(944);
            int step = dsjpew.wtkpsx(106);
            int dispatch = -23;
            bool forward = false;
            // Two counters drive the loop. dispatch is XORed each pass to pick the outer case, and
            // step is XORed after the inner switch to pick the inner case on a later pass.
            while (!forward)
            {
                dispatch ^= dsjpgh.lkbdvi(1086);
                switch (dispatch)
                {
                    case -149:
                        dispatch = -20;
                        continue;
                    case -148:
                        switch (step)
                        {
                            case -135:
                                if (string.Concat(text, dsjpgg.lkbdvf(21851)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    // continue targets the while loop, so with forward set the
                                    // loop ends at once and the reset of dispatch below is
                                    // skipped.
                                    forward = true;
                                    continue;
                                }
                                step = dsjpen.ewkdxz(145);
                                break;
                            case -134:
                                step = -24;
                                break;
                            case -133:
                                text = remainder.ToString(dsjpgg.lkbdvf(21862));
                                step = -21;
                                break;
                            case -132:
                                // Returns straight to the caller and ends the chain; the result
                                // depends only on lkbdvi(1), not on licenseKey.
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = -22;
                                continue;
                        }
                        step ^= dsjpgh.lkbdvi(840);
                        break;
                    case -147:
                        step = dsjpew.wtkpsx(106);
                        dispatch = -23;
                        continue;
                    case -146:
                        step ^= dsjpgh.lkbdvi(840);
                        break;
                }
                // Reached only after a break from the outer switch; outer cases that continue keep
                // the dispatch value they just set.
                dispatch = dsjpew.wtkpsx(110);
            }
        }

        return LicenseKeyCheckStage2.Check(seed, licenseKey, product);
    }
}
