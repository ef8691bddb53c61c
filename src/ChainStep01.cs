/*
 * Passes a seed through one link of a chain of static steps. The seed is first reduced by a
 * modulus. A loop over one integer state then settles two flags: one forwards the seed at once,
 * the other skips the XOR. Unless forwarding was chosen, the seed may be XORed and a remainder
 * hashed, and a second loop either finishes or returns without forwarding. Otherwise the seed goes
 * to ChainStep02, with text and context untouched.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep01
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Reduces the seed first so every later comparison sees a bounded value; a seed of
            // 1000 taken modulo 7, for instance, becomes 6.
            seed %= (ulong)veoinr.arofyh(855);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoilf.yrwhig(56);
            while (scanning)
            {
                // The XOR runs before the switch on every pass, so a value stored by a case is
                // transformed again before it picks the next branch.
                state ^= veoinr.arofyh(508);
                switch (state)
                {
                    case -42:
                        {
                            state = -32;
                            break;
                        }
                    case -41:
                        {
                            if (seed % (ulong)veoinr.arofyh(857) >= (ulong)veoinr.arofyh(37))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -17;
                            }
                            break;
                        }
                    case -40:
                        {
                            // A reduced seed at or above this bound sets callNext, which bypasses
                            // the XOR, the hashing and the early return below.
                            if (seed >= (ulong)veoinr.arofyh(856))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoilf.yrwhig(57);
                            }
                            break;
                        }
                    case -39:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            // An unmatched state is reset to its starting value, so the next pass
                            // repeats the first XOR.
                            state = veoilf.yrwhig(56);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(858);
                ulong remainder = seed % (ulong)veoinr.arofyh(742);
                int step = veoibm.iykfsl(16);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(787);
                    switch (step)
                    {
                        case -39:
                            {
                                hash = remainder.ToString(veoinq.arofye(17645)).GetHashCode();
                                step = veoily.tsimdr(50);
                                break;
                            }
                        case -38:
                            {
                                step = -18;
                                break;
                            }
                        case -37:
                            {
                                // An int prints as 1 to 11 characters; with hash still 0 the text
                                // is "0", one character, plus the suffix. Reaching the bound ends
                                // the loop and lets the method forward.
                                if ((hash.ToString() + veoinq.arofye(17647)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -24;
                                break;
                            }
                        case -36:
                            {
                                // Returning here means ChainStep02 and every later step is not
                                // called for this seed.
                                return;
                            }
                        default:
                            {
                                step = veoibm.iykfsl(16);
                                break;
                            }
                    }
                }
            }

            ChainStep02.Execute(seed, text, context);
        }
    }
}
