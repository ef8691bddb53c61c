/*
 * Functions as the thirteenth link and forwards to ChainStep14. The seed is reduced by a modulus,
 * and a flattened loop sets at most one of two flags: forward now, or skip the XOR. A seed that is
 * not forwarded yields a hashed remainder, and a length check lets the method either continue the
 * chain or return early.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep13
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Applies this step's own modulus, so the seed narrows again.
            seed %= (ulong)veoinr.arofyh(903);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoilf.yrwhig(44);
            while (scanning)
            {
                // The state is XORed at the top of each pass, and an unmatched value is reloaded
                // from veoilf.
                state ^= veoinr.arofyh(51);
                switch (state)
                {
                    case -40:
                        {
                            // Compares the seed's remainder under another modulus with a bound;
                            // reaching it sets skipXor.
                            if (seed % (ulong)veoinr.arofyh(905) >= (ulong)veoinr.arofyh(3))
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
                    case -39:
                        {
                            // A reduced seed at or above the bound sets callNext and skips the
                            // hashing phase.
                            if (seed >= (ulong)veoinr.arofyh(904))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -16;
                            }
                            break;
                        }
                    case -38:
                        {
                            state = -14;
                            break;
                        }
                    case -37:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoilf.yrwhig(44);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(906);
                // The remainder comes from the seed after any XOR and feeds only the hash.
                ulong remainder = seed % (ulong)veoinr.arofyh(907);
                int step = veoilf.yrwhig(41);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(517);
                    switch (step)
                    {
                        case -49:
                            {
                                hash = remainder.ToString(veoinq.arofye(17527)).GetHashCode();
                                step = veoibm.iykfsl(12);
                                break;
                            }
                        case -48:
                            {
                                step = -7;
                                break;
                            }
                        case -47:
                            {
                                // The text of a negative hash includes its minus sign; -7 counts
                                // as two characters before the suffix.
                                if ((hash.ToString() + veoinq.arofye(17521)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -5;
                                break;
                            }
                        case -46:
                            {
                                // Returns without forwarding, so ChainStep14 is not reached.
                                return;
                            }
                        default:
                            {
                                step = veoilf.yrwhig(41);
                                break;
                            }
                    }
                }
            }

            ChainStep14.Execute(seed, text, context);
        }
    }
}
