/*
 * Reduces the incoming seed and runs a first XOR-stepped state machine that picks one of three
 * outcomes: forward the seed as is, XOR it with a constant, or leave it alone. Unless forwarding
 * was chosen, a second state machine then ends in one of two ways. Either it sets forward and the
 * seed goes on, or it returns and the apply chain stops here. Only the seed changes; licenseKey
 * and product reach LicenseKeyApplyStage2 unchanged.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyApplyStage1
{
    internal static void Run(ulong seed, string licenseKey, dsjpek product)
    {
        int hash = 0;
        // The int from lkbdvi is cast to ulong, so a negative value would wrap to a very large
        // divisor in the default unchecked context, and a zero would throw DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(916);

        bool forward = false;
        bool scramble = false;
        bool decided = false;
        int state = dsjpgh.lkbdvi(3);
        // state is XORed with the same value before every switch. Each case therefore stores the
        // value whose XOR selects the next case, and default restores the start value so the
        // sequence begins again.
        while (!decided)
        {
            state ^= dsjpgh.lkbdvi(764);
            switch (state)
            {
                case 135:
                    state = 13;
                    break;
                case 136:
                    if (seed % (ulong)dsjpgh.lkbdvi(918) >= (ulong)dsjpgh.lkbdvi(17))
                        decided = true;
                    else
                        state = 0;
                    break;
                case 137:
                    if (seed >= (ulong)dsjpgh.lkbdvi(917))
                        decided = forward = true;
                    else
                        state = 2;
                    break;
                case 138:
                    decided = scramble = true;
                    break;
                default:
                    state = dsjpgh.lkbdvi(3);
                    break;
            }
        }

        // With forward chosen, the XOR and the second loop are both skipped and the reduced seed
        // is handed on.
        if (!forward)
        {
            if (scramble)
                seed ^= (ulong)dsjpgh.lkbdvi(919);

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(920);
            int step = dsjpgh.lkbdvi(1);
            while (!forward)
            {
                step ^= dsjpgh.lkbdvi(427);
                switch (step)
                {
                    case 135:
                        step = 14;
                        break;
                    case 136:
                        // Counts the characters of the hash text plus a suffix. Reaching the
                        // lkbdvi(3) bound sets forward, which ends the loop and lets control reach
                        // the Stage2 call.
                        if ((hash.ToString() + dsjpgg.lkbdvf(21567)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                            forward = true;
                        else
                            step = dsjpgh.lkbdvi(3);
                        break;
                    case 137:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21569)).GetHashCode();
                        step = 1;
                        break;
                    case 138:
                        // Returning here ends this call without reaching LicenseKeyApplyStage2.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(1);
                        break;
                }
            }
        }

        LicenseKeyApplyStage2.Run(seed, licenseKey, product);
    }
}
