/*
 * Fourth check stage. It reduces the seed modulo a value, and only for a reduced seed below the
 * lkbdvi(31) bound does it optionally XOR the seed and step through a nested dispatcher. The
 * dispatcher ends by returning a bool, which is passed back up through every earlier stage, or by
 * setting forward. The seed as left by this stage is then handed to LicenseKeyCheckStage5, whose
 * result becomes this stage's result.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage4
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        // The modulo divisor comes from lkbdvi(953); zero would throw DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(953);

        // The ulong is promoted to decimal for this comparison. A seed at or above the bound goes
        // straight to the next stage.
        if (seed < new decimal(dsjpgh.lkbdvi(31)))
        {
            if (seed % (ulong)dsjpgh.lkbdvi(954) < (ulong)dsjpgh.lkbdvi(475))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(955);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(956);
            int step = dsjpdj.paagiq(99);
            int dispatch = -26;
            bool forward = false;
            while (!forward)
            {
                // Case -148 puts both counters back to their starting values, and case -146 only
                // redirects dispatch.
                dispatch ^= dsjpgh.lkbdvi(427);
                switch (dispatch)
                {
                    case -148:
                        step = dsjpdj.paagiq(99);
                        dispatch = -26;
                        continue;
                    case -147:
                        switch (step)
                        {
                            case -141:
                                // The remainder's formatted text is stored in text for the length
                                // check in a later pass.
                                text = remainder.ToString(dsjpgg.lkbdvf(21949));
                                step = dsjpew.wtkpsx(111);
                                break;
                            case -140:
                                step = -13;
                                break;
                            case -139:
                                // string.Concat treats a null text as empty, so the count is still
                                // defined if this case runs before text is set.
                                if (string.Concat(text, dsjpgg.lkbdvf(21945)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    forward = true;
                                    continue;
                                }
                                step = -15;
                                break;
                            case -138:
                                // Returning here bypasses LicenseKeyCheckStage5 and every later
                                // stage.
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = dsjpfb.lltonx(88);
                                continue;
                        }
                        step ^= dsjpgh.lkbdvi(1086);
                        break;
                    case -146:
                        dispatch = -25;
                        continue;
                    case -145:
                        step ^= dsjpgh.lkbdvi(1086);
                        break;
                }
                // Only breaks reach this reset; continue paths skip it.
                dispatch = dsjpdj.paagiq(85);
            }
        }

        return LicenseKeyCheckStage5.Check(seed, licenseKey, product);
    }
}
