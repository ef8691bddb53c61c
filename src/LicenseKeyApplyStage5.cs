/*
 * Fifth apply stage. It reduces the seed and decides through an XOR-stepped loop whether to send
 * it on as is, XOR it with a constant, or keep it. Without forwarding, a second loop hashes the
 * remainder's formatted text and then either sets forward or returns. Setting forward leads to
 * LicenseKeyApplyStage5's hand-off to LicenseKeyApplyStage6; returning means no later stage runs.
 * licenseKey and product are not inspected here.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage5
{
    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        int hash = 0;
        // A zero divisor from lkbdvi would throw DivideByZeroException, and a negative one wraps
        // to a very large ulong.
        seed %= (ulong)dsjpgh.lkbdvi(933);

        bool forward = false;
        bool scramble = false;
        bool decided = false;
        int state = dsjpdj.paagiq(75);
        // The decision loop only terminates through a case that sets decided; default writes the
        // start value back into state.
        while (!decided)
        {
            state ^= dsjpgh.lkbdvi(1090);
            switch (state)
            {
                case -144:
                    // A remainder at or above the bound ends the loop with neither flag set, so
                    // the seed is not XORed but still enters the second loop.
                    if (seed % (ulong)dsjpgh.lkbdvi(28) >= (ulong)dsjpgh.lkbdvi(37))
                        decided = true;
                    else
                        state = dsjpdj.paagiq(83);
                    break;
                case -143:
                    if (seed >= (ulong)dsjpgh.lkbdvi(934))
                        decided = forward = true;
                    else
                        state = -8;
                    break;
                case -142:
                    state = -6;
                    break;
                case -141:
                    decided = scramble = true;
                    break;
                default:
                    state = dsjpdj.paagiq(75);
                    break;
            }
        }

        // Entered unless forward was set in the decision loop.
        if (!forward)
        {
            if (scramble)
                seed ^= (ulong)dsjpgh.lkbdvi(935);

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(936);
            int step = dsjpfb.lltonx(81);
            while (!forward)
            {
                step ^= dsjpgh.lkbdvi(1087);
                switch (step)
                {
                    case -143:
                        // Set forward when the counted characters reach the bound; this is the
                        // only way the second loop lets control reach the Stage6 call.
                        if ((hash.ToString() + dsjpgg.lkbdvf(21657)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                            forward = true;
                        else
                            step = dsjpfb.lltonx(88);
                        break;
                    case -142:
                        // The format string comes from lkbdvf, and GetHashCode on the resulting
                        // string may differ between processes.
                        hash = remainder.ToString(dsjpgg.lkbdvf(21664)).GetHashCode();
                        step = -32;
                        break;
                    case -141:
                        step = -30;
                        break;
                    case -140:
                        // Ends this call without calling LicenseKeyApplyStage6.
                        return;
                    default:
                        step = dsjpfb.lltonx(81);
                        break;
                }
            }
        }

        LicenseKeyApplyStage6.Run(seed, licenseKey, product);
    }
}
