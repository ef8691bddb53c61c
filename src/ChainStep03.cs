/*
 * Serves as the third link of the seed chain, forwarding to ChainStep04. After a modulus
 * reduction, a flattened state loop sets callNext when the seed is large and skipXor when a
 * secondary remainder is large. It stops with neither flag set in the remaining case. The second
 * phase runs only without callNext: it optionally XORs the seed, hashes a formatted remainder, and
 * then either forwards or returns early.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep03
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            seed %= (ulong)veoinr.arofyh(863);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            // The starting state comes from veoibk and is XORed with a veoinr value at the top of
            // each pass.
            int state = veoibk.mpgybj(33);
            while (scanning)
            {
                state ^= veoinr.arofyh(517);
                switch (state)
                {
                    case -41:
                        {
                            // Two moduli apply here: seed is reduced again by another value and
                            // compared with a small bound, all in unsigned arithmetic.
                            if (seed % (ulong)veoinr.arofyh(865) >= (ulong)veoinr.arofyh(16))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -13;
                            }
                            break;
                        }
                    case -40:
                        {
                            state = veoilf.yrwhig(44);
                            break;
                        }
                    case -39:
                        {
                            // This comparison uses the already reduced seed, so only values below
                            // the first modulus ever reach it.
                            if (seed >= (ulong)veoinr.arofyh(864))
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
                    case -38:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoibk.mpgybj(33);
                            break;
                        }
                }
            }

            // With callNext set, the seed is forwarded exactly as reduced, with no XOR and no
            // hashing.
            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(866);
                ulong remainder = seed % (ulong)veoinr.arofyh(192);
                int step = veoinr.arofyh(2);
                bool checking = true;
                while (checking)
                {
                    // This loop uses positive case labels, yet it works like the negative-labelled
                    // loops: XOR first, then dispatch.
                    step ^= veoinr.arofyh(111);
                    switch (step)
                    {
                        case 52:
                            {
                                step = 7;
                                break;
                            }
                        case 53:
                            {
                                hash = remainder.ToString(veoinq.arofye(17609)).GetHashCode();
                                step = 5;
                                break;
                            }
                        case 54:
                            {
                                // Each pass concatenates the hash text with a suffix; a hash of
                                // -42 gives "-42", three characters before the suffix.
                                if ((hash.ToString() + veoinq.arofye(17611)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = 4;
                                break;
                            }
                        case 55:
                            {
                                // A return here stops the chain, and ChainStep04 never sees the
                                // seed.
                                return;
                            }
                        default:
                            {
                                step = veoinr.arofyh(2);
                                break;
                            }
                    }
                }
            }

            // Forwards the seed, which is reduced and, unless skipXor or callNext was set, XORed.
            ChainStep04.Execute(seed, text, context);
        }
    }
}
