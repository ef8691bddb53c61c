/*
 * Sixth check stage. It reduces the seed modulo a value and, below the lkbdvi(8) bound, optionally
 * XORs it and runs a two-counter dispatcher. Each pass XORs dispatch to choose an outer case; the
 * inner switch on step does the work and then XORs step. The loop ends by returning a bool, ending
 * the chain, or by setting forward. The seed then goes to LicenseKeyCheckStage7, whose result is
 * returned.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage6
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        // A zero divisor from lkbdvi would throw DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(963);

        // A reduced seed at or above the bound skips everything except the final call.
        if (seed < new decimal(dsjpgh.lkbdvi(8)))
        {
            if (seed % (ulong)dsjpgh.lkbdvi(461) < (ulong)dsjpgh.lkbdvi(18))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(964);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(965);
            int step = dsjpgh.lkbdvi(15);
            int dispatch = dsjpgh.lkbdvi(15);
            bool forward = false;
            while (!forward)
            {
                // Outer case 147 resets both counters and case 149 redirects dispatch; both
                // continue and skip the reset at the end of the loop body.
                dispatch ^= dsjpgh.lkbdvi(1087);
                switch (dispatch)
                {
                    case 147:
                        step = dsjpgh.lkbdvi(15);
                        dispatch = dsjpgh.lkbdvi(15);
                        continue;
                    case 148:
                        switch (step)
                        {
                            case 137:
                                // Stores the formatted remainder for the later length check.
                                text = remainder.ToString(dsjpgg.lkbdvf(22014));
                                step = dsjpgh.lkbdvi(14);
                                break;
                            case 138:
                                step = 4;
                                break;
                            case 139:
                                // A null text counts as empty in string.Concat, so only the suffix
                                // length counts if this case runs first.
                                if (string.Concat(text, dsjpgg.lkbdvf(22008)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    forward = true;
                                    continue;
                                }
                                step = 2;
                                break;
                            case 140:
                                // Returns from the whole chain without running
                                // LicenseKeyCheckStage7.
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = 2;
                                continue;
                        }
                        step ^= dsjpgh.lkbdvi(71);
                        break;
                    case 149:
                        dispatch = 4;
                        continue;
                    case 150:
                        step ^= dsjpgh.lkbdvi(71);
                        break;
                }
                // Applied after each break, so the next XOR maps dispatch back onto a case.
                dispatch = dsjpgh.lkbdvi(14);
            }
        }

        return LicenseKeyCheckStage7.Check(seed, licenseKey, product);
    }
}
