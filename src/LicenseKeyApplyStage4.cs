/*
 * Fourth link of the apply chain. It reduces the seed by a modulo and runs a state loop that ends
 * with one of three outcomes: forward set, scramble set, or neither. Only without forward does the
 * seed get an optional XOR and a second loop run. That second loop either sets forward, which
 * leads to the call to LicenseKeyApplyStage5 at the end, or returns, which ends the chain in this
 * stage.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage4
{
    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        int hash = 0;
        // Reduces the seed modulo the lkbdvi(930) value; a zero divisor would throw
        // DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(930);

        bool forward = false;
        bool scramble = false;
        bool decided = false;
        int state = dsjpdj.paagiq(75);
        // Each pass XORs state with the lkbdvi(71) value before switching. The case that sets
        // scramble also ends the loop, so the XOR below depends on which case ended it.
        while (!decided)
        {
            state ^= dsjpgh.lkbdvi(71);
            switch (state)
            {
                case -138:
                    if (seed % (ulong)dsjpgh.lkbdvi(465) >= (ulong)dsjpgh.lkbdvi(14))
                        decided = true;
                    else
                        state = dsjpdw.iutgvx(97);
                    break;
                case -137:
                    // Comparing the already reduced seed against the bound: at or above it the
                    // stage forwards the seed without further change.
                    if (seed >= (ulong)dsjpgh.lkbdvi(931))
                        decided = forward = true;
                    else
                        state = -8;
                    break;
                case -136:
                    state = -10;
                    break;
                case -135:
                    decided = scramble = true;
                    break;
                default:
                    state = dsjpdj.paagiq(75);
                    break;
            }
        }

        // The branch is skipped entirely when forward was set.
        if (!forward)
        {
            if (scramble)
                seed ^= (ulong)dsjpgh.lkbdvi(932);

            // remainder is taken after the optional XOR, so the scrambled seed determines the hash
            // text.
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(272);
            int step = dsjpdj.paagiq(82);
            while (!forward)
            {
                step ^= dsjpgh.lkbdvi(1088);
                switch (step)
                {
                    case -148:
                        step = -7;
                        break;
                    case -147:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21642)).GetHashCode();
                        step = -5;
                        break;
                    case -146:
                        // Reaching the bound on the character count sets forward, ending the loop
                        // so the seed can go to the next stage.
                        if ((hash.ToString() + dsjpgg.lkbdvf(21638)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                            forward = true;
                        else
                            step = dsjpdw.iutgvx(100);
                        break;
                    case -145:
                        // Returns before LicenseKeyApplyStage5 runs, ending the chain here.
                        return;
                    default:
                        step = dsjpdj.paagiq(82);
                        break;
                }
            }
        }

        LicenseKeyApplyStage5.Run(seed, licenseKey, product);
    }
}
