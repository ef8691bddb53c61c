/*
 * Fifth check stage. It reduces the seed, and when the result is below the lkbdvi(958) bound it
 * may XOR the seed and runs a loop. In that loop an outer dispatch value and an inner step value
 * are each advanced by XOR. The loop ends by returning a bool, which finishes the chain, or by
 * setting forward. Otherwise, or after forward, the seed goes to LicenseKeyCheckStage6 and its
 * result is returned.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage5
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        // A zero divisor would throw DivideByZeroException here.
        seed %= (ulong)dsjpgh.lkbdvi(957);

        if (seed < new decimal(dsjpgh.lkbdvi(958)))
        {
            // The XOR is applied only for a remainder below the second bound, so later stages may
            // see either seed form.
            if (seed % (ulong)dsjpgh.lkbdvi(959) < (ulong)dsjpgh.lkbdvi(960))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(961);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(962);
            int step = dsjpdj.paagiq(83);
            int dispatch = -6;
            bool forward = false;
            while (!forward)
            {
                // Outer case -140 restarts both counters and case -139 only sets dispatch; both
                // continue, so the reset at the loop's end does not apply to them.
                dispatch ^= dsjpgh.lkbdvi(1089);
                switch (dispatch)
                {
                    case -140:
                        step = dsjpdj.paagiq(83);
                        dispatch = -6;
                        continue;
                    case -139:
                        dispatch = -8;
                        continue;
                    case -138:
                        switch (step)
                        {
                            case -148:
                                // Reaching the bound on the character count sets forward, and
                                // continue then exits the loop.
                                if (string.Concat(text, dsjpgg.lkbdvf(21952)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    forward = true;
                                    continue;
                                }
                                step = -6;
                                break;
                            case -147:
                                step = -8;
                                break;
                            case -146:
                                text = remainder.ToString(dsjpgg.lkbdvf(21996));
                                step = -7;
                                break;
                            case -145:
                                // The result of the whole chain on this path depends only on
                                // lkbdvi(1).
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = -7;
                                continue;
                        }
                        // The stored step values become case labels only after this XOR with the
                        // lkbdvi(1088) value.
                        step ^= dsjpgh.lkbdvi(1088);
                        break;
                    case -137:
                        step ^= dsjpgh.lkbdvi(1088);
                        break;
                }
                // Runs after every break from the outer switch.
                dispatch = dsjpdj.paagiq(83);
            }
        }

        return LicenseKeyCheckStage6.Check(seed, licenseKey, product);
    }
}
