/*
 * Provides the fourteenth link and forwards to ChainStep15. Reduction by a modulus comes first. A
 * state loop with positive labels then either forwards the seed at once, marks it to skip the XOR,
 * or stops with the XOR still due. The hashing phase, which runs only without callNext, either
 * finishes or returns before the hand-off.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep14
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Bounds the incoming seed before the state loop inspects it.
            seed %= (ulong)veoinr.arofyh(908);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            // The initial state and the XOR key both come from veoinr, which gives positive case
            // labels.
            int state = veoinr.arofyh(466);
            while (scanning)
            {
                state ^= veoinr.arofyh(43);
                switch (state)
                {
                    case 51:
                        {
                            // An unsigned comparison, so a seed equal to the bound counts as large
                            // and forwards.
                            if (seed >= (ulong)veoinr.arofyh(909))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = 24;
                            }
                            break;
                        }
                    case 52:
                        {
                            state = 25;
                            break;
                        }
                    case 53:
                        {
                            // Taking 25 modulo 7, for example, gives 4; a remainder at or above
                            // the bound sets skipXor.
                            if (seed % (ulong)veoinr.arofyh(910) >= (ulong)veoinr.arofyh(37))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = 27;
                            }
                            break;
                        }
                    case 54:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoinr.arofyh(466);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(911);
                // The remainder is taken after the optional XOR and used only for the hash.
                ulong remainder = seed % (ulong)veoinr.arofyh(524);
                int step = veoilf.yrwhig(42);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(1064);
                    switch (step)
                    {
                        case -48:
                            {
                                // Counts the characters of the hash text plus a suffix; a short
                                // count continues the loop.
                                if ((hash.ToString() + veoinq.arofye(17505)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -26;
                                break;
                            }
                        case -47:
                            {
                                hash = remainder.ToString(veoinq.arofye(17518)).GetHashCode();
                                step = veoikz.iwwexy(27);
                                break;
                            }
                        case -46:
                            {
                                step = -25;
                                break;
                            }
                        case -45:
                            {
                                // Returns before ChainStep15, ending the chain for this call.
                                return;
                            }
                        default:
                            {
                                step = veoilf.yrwhig(42);
                                break;
                            }
                    }
                }
            }

            ChainStep15.Execute(seed, text, context);
        }
    }
}
