/*
 * Last check stage. It reduces the seed, and below the lkbdvi(476) bound it optionally XORs the
 * seed and runs a nested dispatcher. The dispatcher returns a bool or sets forward. When the loop
 * ends by forward, or the block is skipped, the seed goes to dsjpby.bpmcpn with the key and
 * product, and its result becomes the result of the whole chain.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage7
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        // The seed is reduced modulo the lkbdvi(966) value; zero would throw
        // DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(966);

        if (seed < new decimal(dsjpgh.lkbdvi(476)))
        {
            // The XOR is conditional on this remainder being below the second bound.
            if (seed % (ulong)dsjpgh.lkbdvi(638) < (ulong)dsjpgh.lkbdvi(498))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(967);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(968);
            int step = dsjpgh.lkbdvi(1051);
            int dispatch = 3;
            bool forward = false;
            while (!forward)
            {
                // Case 135 restarts both counters and case 136 redirects dispatch; these continue
                // paths bypass the reset at the bottom.
                dispatch ^= dsjpgh.lkbdvi(427);
                switch (dispatch)
                {
                    case 135:
                        step = dsjpgh.lkbdvi(1051);
                        dispatch = 3;
                        continue;
                    case 136:
                        dispatch = 1;
                        continue;
                    case 137:
                        switch (step)
                        {
                            case 145:
                                text = remainder.ToString(dsjpgg.lkbdvf(21532));
                                step = 30;
                                break;
                            case 146:
                                step = dsjpgh.lkbdvi(639);
                                break;
                            case 147:
                                // A character count at or above the bound sets forward and leaves
                                // the loop.
                                if (string.Concat(text, dsjpgg.lkbdvf(21528)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    forward = true;
                                    continue;
                                }
                                step = 25;
                                break;
                            case 148:
                                // Returns before dsjpby.bpmcpn is called.
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = dsjpgh.lkbdvi(1070);
                                continue;
                        }
                        // XORing with the lkbdvi(1089) value turns the step just stored into the
                        // next inner case label.
                        step ^= dsjpgh.lkbdvi(1089);
                        break;
                    case 138:
                        step ^= dsjpgh.lkbdvi(1089);
                        break;
                }
                // Only breaks reach this reset of dispatch.
                dispatch = dsjpgh.lkbdvi(1);
            }
        }

        return dsjpby.bpmcpn(seed, licenseKey, product);
    }
}
