/*
 * Carries the seed through the eleventh link and on to ChainStep12. First comes a modulus
 * reduction, then a state loop that may flag the seed for immediate forwarding or for skipping the
 * XOR. Otherwise the seed may be XORed, and a remainder is formatted and hashed in a second loop.
 * That loop ends normally or returns before the hand-off.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep11
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // The seed is bounded by a modulus, so later comparisons see a smaller value.
            seed %= (ulong)veoinr.arofyh(896);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoibm.iykfsl(12);
            while (scanning)
            {
                // The state is XORed before each dispatch, and default restarts from the veoibm
                // value.
                state ^= veoinr.arofyh(111);
                switch (state)
                {
                    case -53:
                        {
                            // This bound comes from veoinr index 315, and a reduced seed that
                            // reaches it forwards immediately.
                            if (seed >= (ulong)veoinr.arofyh(315))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -2;
                            }
                            break;
                        }
                    case -52:
                        {
                            state = -1;
                            break;
                        }
                    case -51:
                        {
                            // A secondary remainder at or above the bound sets skipXor, which
                            // leaves the seed unchanged below.
                            if (seed % (ulong)veoinr.arofyh(897) >= (ulong)veoinr.arofyh(4))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -3;
                            }
                            break;
                        }
                    case -50:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoibm.iykfsl(12);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(898);
                // The remainder is bounded by its divisor, and only its formatted hash matters
                // afterwards.
                ulong remainder = seed % (ulong)veoinr.arofyh(155);
                int step = veoinr.arofyh(6);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(1034);
                    switch (step)
                    {
                        case 44:
                            {
                                step = 21;
                                break;
                            }
                        case 45:
                            {
                                // A hash of -1 prints as "-1", two characters, which is added to
                                // the suffix length before comparing.
                                if ((hash.ToString() + veoinq.arofye(17557)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = veoinr.arofyh(53);
                                break;
                            }
                        case 46:
                            {
                                hash = remainder.ToString(veoinq.arofye(17555)).GetHashCode();
                                step = 20;
                                break;
                            }
                        case 47:
                            {
                                // Exits without forwarding, so ChainStep12 is never called.
                                return;
                            }
                        default:
                            {
                                step = veoinr.arofyh(6);
                                break;
                            }
                    }
                }
            }

            ChainStep12.Execute(seed, text, context);
        }
    }
}
