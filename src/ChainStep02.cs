/*
 * Forms the second link of the chain and repeats the pattern of ChainStep01 with its own moduli,
 * bounds and XOR keys. The incoming seed is reduced, and a state loop decides whether to forward
 * it directly or to keep going. A kept seed is XORed unless the modulo test set skipXor. A
 * remainder of it is then formatted and hashed, and a length check either ends the loop or
 * returns. Forwarding goes to ChainStep03.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep02
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Every step reduces by its own modulus, so the value ChainStep01 passed in can shrink
            // again here.
            seed %= (ulong)veoinr.arofyh(859);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoilf.yrwhig(57);
            while (scanning)
            {
                // Case labels are compared against the state after this XOR, not against the value
                // a case assigned.
                state ^= veoinr.arofyh(51);
                switch (state)
                {
                    case -55:
                        {
                            if (seed >= (ulong)veoinr.arofyh(860))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -29;
                            }
                            break;
                        }
                    case -54:
                        {
                            state = -30;
                            break;
                        }
                    case -53:
                        {
                            // skipXor leaves the seed unchanged by the XOR below but still lets
                            // the remainder and hash run.
                            if (seed % (ulong)veoinr.arofyh(454) >= (ulong)veoinr.arofyh(3))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -28;
                            }
                            break;
                        }
                    case -52:
                        {
                            // Stops scanning with both flags false; that is the only exit that
                            // leads to the XOR.
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoilf.yrwhig(57);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(861);
                // remainder is used only for the hash; the seed keeps its pre-remainder value for
                // forwarding.
                ulong remainder = seed % (ulong)veoinr.arofyh(862);
                int step = veoikz.iwwexy(20);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(787);
                    switch (step)
                    {
                        case -54:
                            {
                                hash = remainder.ToString(veoinq.arofye(17631)).GetHashCode();
                                step = veoikz.iwwexy(13);
                                break;
                            }
                        case -53:
                            {
                                // ToArray().Count() is the number of characters in the
                                // concatenated string, the same as its Length.
                                if ((hash.ToString() + veoinq.arofye(17625)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -7;
                                break;
                            }
                        case -52:
                            {
                                step = -8;
                                break;
                            }
                        case -51:
                            {
                                // Exits without calling ChainStep03, so the chain ends at this
                                // step.
                                return;
                            }
                        default:
                            {
                                step = veoikz.iwwexy(20);
                                break;
                            }
                    }
                }
            }

            ChainStep03.Execute(seed, text, context);
        }
    }
}
