/*
 * Works as the ninth link, handing off to ChainStep10. The seed is bounded by a modulus, and a
 * state loop sets callNext for large seeds or skipXor for large secondary remainders. One case
 * ends with neither. Without callNext the seed may be XORed, and a remainder of it is formatted
 * and hashed. The hash's text length then ends the loop or returns early.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep09
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // This reduction bounds the seed before the state loop compares it.
            seed %= (ulong)veoinr.arofyh(886);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoilf.yrwhig(56);
            while (scanning)
            {
                // This loop's XOR key comes from the same veoinr index as ChainStep07's state loop
                // key.
                state ^= veoinr.arofyh(1064);
                switch (state)
                {
                    case -39:
                        {
                            state = veoibm.iykfsl(30);
                            break;
                        }
                    case -38:
                        {
                            // Compares the seed's remainder under another modulus with a bound;
                            // reaching it skips the XOR below.
                            if (seed % (ulong)veoinr.arofyh(888) >= (ulong)veoinr.arofyh(17))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -23;
                            }
                            break;
                        }
                    case -37:
                        {
                            // A reduced seed at or above the bound is forwarded without the XOR or
                            // the hashing.
                            if (seed >= (ulong)veoinr.arofyh(887))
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
                    case -36:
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
                    seed ^= (ulong)veoinr.arofyh(889);
                // The remainder is taken after the optional XOR, so skipXor changes which
                // remainder is hashed.
                ulong remainder = seed % (ulong)veoinr.arofyh(890);
                int step = veoilf.yrwhig(54);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(111);
                    switch (step)
                    {
                        case -47:
                            {
                                step = -30;
                                break;
                            }
                        case -46:
                            {
                                // With hash still 0, the counted text is "0" plus the suffix; a
                                // later pass may count it again after hashing.
                                if ((hash.ToString() + veoinq.arofye(17584)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -25;
                                break;
                            }
                        case -45:
                            {
                                hash = remainder.ToString(veoinq.arofye(17593)).GetHashCode();
                                step = veoilf.yrwhig(57);
                                break;
                            }
                        case -44:
                            {
                                // Returns early, so ChainStep10 is not reached.
                                return;
                            }
                        default:
                            {
                                step = veoilf.yrwhig(54);
                                break;
                            }
                    }
                }
            }

            ChainStep10.Execute(seed, text, context);
        }
    }
}
