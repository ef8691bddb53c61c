/*
 * Takes the seed from the previous stage and reduces it. A first XOR-stepped loop then decides
 * between forwarding the seed as is, XORing it with a constant, or leaving it unchanged. Unless
 * forwarding was decided, a second loop builds a local string hash from the remainder. That loop
 * ends either by setting forward, which allows the hand-off to LicenseKeyApplyStage3, or by
 * returning early. licenseKey and product pass through untouched.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage2
{
    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        int hash = 0;
        // The modulo keeps the seed below the divisor from lkbdvi(921); a divisor of zero would
        // throw DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(921);

        bool forward = false;
        bool scramble = false;
        bool decided = false;
        int state = dsjpdj.paagiq(76);
        // The loop exits only when a case sets decided. Every other case, default included, just
        // writes a new state for the next XOR.
        while (!decided)
        {
            state ^= dsjpgh.lkbdvi(1086);
            switch (state)
            {
                case -147:
                    // For example, if the XOR yields -147 and the reduced seed reaches the bound,
                    // both flags are set together. The seed then skips the XOR and the second
                    // loop.
                    if (seed >= (ulong)dsjpgh.lkbdvi(922))
                        decided = forward = true;
                    else
                        state = -23;
                    break;
                case -146:
                    if (seed % (ulong)dsjpgh.lkbdvi(923) >= (ulong)dsjpgh.lkbdvi(17))
                        decided = true;
                    else
                        state = -9;
                    break;
                case -145:
                    state = -24;
                    break;
                case -144:
                    decided = scramble = true;
                    break;
                default:
                    state = dsjpdj.paagiq(76);
                    break;
            }
        }

        if (!forward)
        {
            if (scramble)
                seed ^= (ulong)dsjpgh.lkbdvi(924);

            // remainder feeds only the hash string computed in the loop below.
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(647);
            int step = dsjpdj.paagiq(79);
            while (!forward)
            {
                step ^= dsjpgh.lkbdvi(461);
                switch (step)
                {
                    case -146:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21612)).GetHashCode();
                        step = -32;
                        break;
                    case -145:
                        step = -1;
                        break;
                    case -144:
                        if ((hash.ToString() + dsjpgg.lkbdvf(21608)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                            forward = true;
                        else
                            step = dsjpew.wtkpsx(118);
                        break;
                    case -143:
                        // This exit stops the chain, so LicenseKeyApplyStage3 is not called on
                        // this path.
                        return;
                    default:
                        step = dsjpdj.paagiq(79);
                        break;
                }
            }
        }

        LicenseKeyApplyStage3.Run(seed, licenseKey, product);
    }
}
