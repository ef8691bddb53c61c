/*
 * Runs the fourth link of the seed chain and hands off to ChainStep05. The seed shrinks by its
 * modulus, and then a state machine chooses among three outcomes. A large seed forwards at once. A
 * large secondary remainder keeps the seed free of the XOR. The last case stops with the XOR still
 * due. Non-forwarded seeds then go through a hashing loop that can finish normally or return
 * before the hand-off.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep04
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Reduction happens before the loop, so the first comparison below already sees the
            // bounded value.
            seed %= (ulong)veoinr.arofyh(867);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoikz.iwwexy(22);
            while (scanning)
            {
                // Because of this XOR, a case that stores a constant such as -6 is really choosing
                // the label that -6 XORed with the key produces.
                state ^= veoinr.arofyh(293);
                switch (state)
                {
                    case -54:
                        {
                            state = veoibk.mpgybj(46);
                            break;
                        }
                    case -53:
                        {
                            // For example, a seed of 10 checked modulo 4 gives 2, which is
                            // compared with the bound; reaching it sets skipXor and ends scanning.
                            if (seed % (ulong)veoinr.arofyh(869) >= (ulong)veoinr.arofyh(18))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -6;
                            }
                            break;
                        }
                    case -52:
                        {
                            if (seed >= (ulong)veoinr.arofyh(868))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -4;
                            }
                            break;
                        }
                    case -51:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            // Falling into default restarts from the initial veoikz value rather
                            // than halting.
                            state = veoikz.iwwexy(22);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(870);
                // The remainder divisor differs from every modulus above, so remainder can exceed
                // neither that divisor nor the seed.
                ulong remainder = seed % (ulong)veoinr.arofyh(808);
                int step = veoinr.arofyh(12);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(111);
                    switch (step)
                    {
                        case 55:
                            {
                                step = 4;
                                break;
                            }
                        case 56:
                            {
                                hash = remainder.ToString(veoinq.arofye(17595)).GetHashCode();
                                step = 10;
                                break;
                            }
                        case 57:
                            {
                                // When the count is short the loop continues with a new state;
                                // only reaching the bound ends it without returning.
                                if ((hash.ToString() + veoinq.arofye(17580)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = veoinr.arofyh(17);
                                break;
                            }
                        case 58:
                            {
                                // Returns before ChainStep05, so the altered seed goes no further.
                                return;
                            }
                        default:
                            {
                                step = veoinr.arofyh(12);
                                break;
                            }
                    }
                }
            }

            ChainStep05.Execute(seed, text, context);
        }
    }
}
