/*
 * Sixth apply stage, structured like the earlier ones. It reduces the seed and uses a loop that
 * XORs its state each pass to choose forwarding, scrambling or neither. Without forwarding, a
 * second loop works from the remainder. That loop either sets forward, so the seed reaches
 * LicenseKeyApplyStage7, or returns early. The seed passed on is the reduced value, XORed only
 * when scramble was chosen.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage6
{
    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        int hash = 0;
        // The reduction uses the lkbdvi(937) divisor; zero would throw DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(937);

        bool forward = false;
        bool scramble = false;
        bool decided = false;
        int state = dsjpgh.lkbdvi(1);
        // state restarts from the lkbdvi(1) value, and each pass XORs it with the lkbdvi(840)
        // value before matching a case.
        while (!decided)
        {
            state ^= dsjpgh.lkbdvi(840);
            switch (state)
            {
                case 144:
                    if (seed % (ulong)dsjpgh.lkbdvi(607) >= (ulong)dsjpgh.lkbdvi(37))
                        decided = true;
                    else
                        state = 1;
                    break;
                case 145:
                    state = dsjpgh.lkbdvi(3);
                    break;
                case 146:
                    // When the reduced seed is at least the bound, forward and decided are set in
                    // one assignment and the rest of the stage is skipped.
                    if (seed >= (ulong)dsjpgh.lkbdvi(938))
                        decided = forward = true;
                    else
                        state = 2;
                    break;
                case 147:
                    decided = scramble = true;
                    break;
                default:
                    state = dsjpgh.lkbdvi(1);
                    break;
            }
        }

        // Without forward, the seed may still be XORed before the remainder is taken.
        if (!forward)
        {
            if (scramble)
                seed ^= (ulong)dsjpgh.lkbdvi(939);

            // The remainder, not the seed itself, is formatted and hashed below.
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(940);
            int step = dsjpew.wtkpsx(116);
            while (!forward)
            {
                step ^= dsjpgh.lkbdvi(1088);
                switch (step)
                {
                    case -139:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21711)).GetHashCode();
                        step = dsjpfo.tpinwf(127);
                        break;
                    case -138:
                        step = -29;
                        break;
                    case -137:
                        // A character count at or above the bound sets forward; a shorter text
                        // stores -19 so a later pass takes a different case.
                        if ((hash.ToString() + dsjpgg.lkbdvf(21707)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                            forward = true;
                        else
                            step = -19;
                        break;
                    case -136:
                        // Returning here skips LicenseKeyApplyStage7 for this call.
                        return;
                    default:
                        step = dsjpew.wtkpsx(116);
                        break;
                }
            }
        }

        LicenseKeyApplyStage7.Run(seed, licenseKey, product);
    }
}
