/*
 * Third check stage. It takes the seed from the previous stage and reduces it. Only below the
 * lkbdvi(950) bound does it optionally XOR the seed and run a dispatcher loop with an outer and an
 * inner switch. The loop either returns a bool, ending the chain, or sets forward and leaves.
 * After leaving, or when the block was skipped, the seed goes to LicenseKeyCheckStage4 and that
 * result is returned.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyCheckStage3
{
    internal static bool Check(ulong seed, string licenseKey, dsjpek product)
    {
        string text = default;
        // A negative lkbdvi value cast to ulong becomes a very large divisor; zero throws
        // DivideByZeroException.
        seed %= (ulong)dsjpgh.lkbdvi(949);

        if (seed < new decimal(dsjpgh.lkbdvi(950)))
        {
            // The XOR below depends on this remainder, not on the seed's full value.
            if (seed % (ulong)dsjpgh.lkbdvi(808) < (ulong)dsjpgh.lkbdvi(744))
            {
                seed ^= (ulong)dsjpgh.lkbdvi(951);
            }

            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(952);
            int step = dsjpgh.lkbdvi(15);
            int dispatch = dsjpfb.lltonx(81);
            bool forward = false;
            while (!forward)
            {
                // The outer switch sees dispatch after XOR with the lkbdvi(1092) value; cases that
                // use continue keep their own assignment instead of the reset at the bottom.
                dispatch ^= dsjpgh.lkbdvi(1092);
                switch (dispatch)
                {
                    case -148:
                        switch (step)
                        {
                            case 140:
                                step = dsjpgh.lkbdvi(2);
                                break;
                            case 141:
                                text = remainder.ToString(dsjpgg.lkbdvf(21919));
                                step = 4;
                                break;
                            case 142:
                                // A text length at or above the bound sets forward and continues,
                                // which ends the loop because continue applies to the while loop.
                                if (string.Concat(text, dsjpgg.lkbdvf(21910)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                                {
                                    forward = true;
                                    continue;
                                }
                                step = 5;
                                break;
                            case 143:
                                // The chain ends here, returning a value derived only from
                                // lkbdvi(1).
                                return dsjpgh.lkbdvi(1) != 0;
                            default:
                                dispatch = -30;
                                continue;
                        }
                        // XORing after the inner switch means the step values stored above are not
                        // case labels themselves; the next inner match is their XOR result.
                        step ^= dsjpgh.lkbdvi(764);
                        break;
                    case -147:
                        dispatch = -31;
                        continue;
                    case -146:
                        step = dsjpgh.lkbdvi(15);
                        dispatch = dsjpfb.lltonx(81);
                        continue;
                    case -145:
                        step ^= dsjpgh.lkbdvi(764);
                        break;
                }
                // Reached after any break, resetting dispatch before the next XOR.
                dispatch = dsjpew.wtkpsx(116);
            }
        }

        return LicenseKeyCheckStage4.Check(seed, licenseKey, product);
    }
}
