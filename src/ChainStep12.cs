/*
 * Serves as the twelfth link, with ChainStep13 as its successor. The seed is reduced, and a state
 * loop then decides whether to forward immediately or to skip the XOR. A seed that is not
 * forwarded may be XORed, and a remainder of it is then formatted and hashed. A count of
 * characters ends the hashing loop or returns without forwarding.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep12
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // The reduction runs first, bounding the seed for both tests in the loop.
            seed %= (ulong)veoinr.arofyh(899);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoilf.yrwhig(56);
            while (scanning)
            {
                // Each loop pass applies this XOR before the switch, so the value a case stores is
                // decoded on the next pass.
                state ^= veoinr.arofyh(293);
                switch (state)
                {
                    case -40:
                        {
                            // A seed of 20 modulo 8, say, leaves 4; reaching the bound sets
                            // skipXor.
                            if (seed % (ulong)veoinr.arofyh(901) >= (ulong)veoinr.arofyh(4))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoibm.iykfsl(30);
                            }
                            break;
                        }
                    case -39:
                        {
                            // At or above the bound, callNext is set and the seed is forwarded as
                            // reduced.
                            if (seed >= (ulong)veoinr.arofyh(900))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -17;
                            }
                            break;
                        }
                    case -38:
                        {
                            state = -19;
                            break;
                        }
                    case -37:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoilf.yrwhig(56);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(902);
                // The remainder is computed after the optional XOR and is used only for the hash.
                ulong remainder = seed % (ulong)veoinr.arofyh(785);
                int step = veoinr.arofyh(1);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(19);
                    switch (step)
                    {
                        case 42:
                            {
                                step = 1;
                                break;
                            }
                        case 43:
                            {
                                hash = remainder.ToString(veoinq.arofye(17541)).GetHashCode();
                                step = 7;
                                break;
                            }
                        case 44:
                            {
                                // A hash of 0 contributes "0", one character, plus the suffix;
                                // reaching the bound ends the loop.
                                if ((hash.ToString() + veoinq.arofye(17543)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = 6;
                                break;
                            }
                        case 45:
                            {
                                // Returning here stops the chain before ChainStep13.
                                return;
                            }
                        default:
                            {
                                step = veoinr.arofyh(1);
                                break;
                            }
                    }
                }
            }

            ChainStep13.Execute(seed, text, context);
        }
    }
}
