/*
 * Second check stage. It reduces the seed, and only when the reduced value is below the
 * lkbdvi(946) bound does it run a loop with an outer dispatch counter and an inner step counter.
 * That loop ends by returning a bool, which finishes the whole chain, or by setting forward.
 * Forward and skipped-block paths both pass the seed, possibly XORed here, to
 * LicenseKeyCheckStage3 and return its answer.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage2
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        // A zero divisor would throw DivideByZeroException, which LicenseKeyValidator turns into a
        // LicensingException.
        seed %= (ulong)dsjpgh.lkbdvi(945);

        // The comparison is done in decimal after promoting the ulong; at or above the bound
        // nothing else in this stage runs.
        if (seed < new decimal(dsjpgh.lkbdvi(946)))
        {
            if (seed % (ulong)dsjpgh.lkbdvi(470) < (ulong)dsjpgh.lkbdvi(95))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(947);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(948);
            int step = dsjpgh.lkbdvi(1);
            int dispatch = 5;
            bool forward = false;
            while (!forward)
            {
                // Each pass XORs dispatch with the lkbdvi(427) value. Case 137 just redirects it
                // and case 139 restarts both counters.
                dispatch ^= dsjpgh.lkbdvi(427);
                switch (dispatch)
                {
                    case 137:
                        dispatch = 0;
                        continue;
                    case 138:
                        // Inner cases read step directly. After one of them breaks, step is XORed
                        // again so a later pass sees a new step.
                        switch (step)
                        {
                            case 136:
                                step = dsjpgh.lkbdvi(0);
                                break;
                            case 137:
                                text = remainder.ToString(dsjpgg.lkbdvf(21881));
                                step = 3;
                                break;
                            case 138:
                                // Setting forward and continuing leaves the while loop
                                // immediately; otherwise step becomes 2, which the XOR below turns
                                // into the next inner case.
                                if (string.Concat(text, dsjpgg.lkbdvf(21877)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    forward = true;
                                    continue;
                                }
                                step = 2;
                                break;
                            case 139:
                                // Returns without calling LicenseKeyCheckStage3, so this value
                                // becomes the result of the whole chain.
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = dsjpgh.lkbdvi(4);
                                continue;
                        }
                        step ^= dsjpgh.lkbdvi(427);
                        break;
                    case 139:
                        step = dsjpgh.lkbdvi(1);
                        dispatch = 5;
                        continue;
                    case 140:
                        step ^= dsjpgh.lkbdvi(427);
                        break;
                }
                // Only reached after a break; it puts dispatch back to the value that the next XOR
                // maps onto a case.
                dispatch = dsjpgh.lkbdvi(3);
            }
        }

        return LicenseKeyCheckStage3.Check(seed, licenseKey, product);
    }
}
