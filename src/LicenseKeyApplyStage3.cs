/*
 * Continues the apply chain by reducing the seed and choosing, through an XOR-driven state loop,
 * whether to forward it, XOR it, or leave it. When it is not forwarded, a second loop computes a
 * local hash from the remainder's formatted text. That loop finishes either by setting forward, so
 * the seed reaches LicenseKeyApplyStage4, or by returning with no further stage run. The key and
 * product are not read here, only passed on.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage3
{
    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        int hash = 0;
        // A negative lkbdvi result cast to ulong becomes a huge divisor, and a zero one throws
        // DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(925);

        bool forward = false;
        bool scramble = false;
        bool decided = false;
        int state = dsjpew.wtkpsx(118);
        while (!decided)
        {
            // The case labels are results of this XOR, not the values stored into state, so
            // changing the XOR operand or any stored value changes which case runs next.
            state ^= dsjpgh.lkbdvi(71);
            switch (state)
            {
                case -146:
                    if (seed % (ulong)dsjpgh.lkbdvi(927) >= (ulong)dsjpgh.lkbdvi(4))
                        decided = true;
                    else
                        state = -1;
                    break;
                case -145:
                    if (seed >= (ulong)dsjpgh.lkbdvi(926))
                        decided = forward = true;
                    else
                        state = dsjpew.wtkpsx(116);
                    break;
                case -144:
                    state = -2;
                    break;
                case -143:
                    decided = scramble = true;
                    break;
                default:
                    state = dsjpew.wtkpsx(118);
                    break;
            }
        }

        // Only the non-forward path can alter the seed or end the chain early.
        if (!forward)
        {
            if (scramble)
                seed ^= (ulong)dsjpgh.lkbdvi(928);

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(929);
            int step = dsjpgh.lkbdvi(14);
            while (!forward)
            {
                step ^= dsjpgh.lkbdvi(66);
                switch (step)
                {
                    case 138:
                        // string.GetHashCode is not guaranteed stable across processes or
                        // runtimes, so this hash must not be stored or compared between runs.
                        hash = remainder.ToString(dsjpgg.lkbdvf(21601)).GetHashCode();
                        step = 3;
                        break;
                    case 139:
                        step = dsjpgh.lkbdvi(13);
                        break;
                    case 140:
                        // The concatenated text is counted character by character via LINQ; a
                        // length at or above the bound sets forward and leaves the loop.
                        if ((hash.ToString() + dsjpgg.lkbdvf(21603)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                            forward = true;
                        else
                            step = 2;
                        break;
                    case 141:
                        // Ends the call before LicenseKeyApplyStage4.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(14);
                        break;
                }
            }
        }

        LicenseKeyApplyStage4.Run(seed, licenseKey, product);
    }
}
