/*
 * Continues the chain as its seventh link, ending with a call to ChainStep08. As in earlier steps,
 * the seed is reduced by a modulus, and a flattened loop picks forward-now, skip-XOR or neither. A
 * seed that is not forwarded at once may be XORed. It is then reduced again to a remainder that is
 * formatted and hashed, and a length test decides between forwarding and an early return.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep07
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // The incoming seed is reduced first, which bounds every value used after this point.
            seed %= (ulong)veoinr.arofyh(878);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoikz.iwwexy(25);
            while (scanning)
            {
                // The XOR key for this loop comes from a different veoinr index than the hashing
                // loop's key below.
                state ^= veoinr.arofyh(1064);
                switch (state)
                {
                    case -41:
                        {
                            // The comparison is unsigned; a seed equal to the bound counts as
                            // large and is forwarded at once.
                            if (seed >= (ulong)veoinr.arofyh(879))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoibm.iykfsl(16);
                            }
                            break;
                        }
                    case -40:
                        {
                            // Only the seed's remainder decides skipXor; the seed itself is left
                            // untouched here.
                            if (seed % (ulong)veoinr.arofyh(880) >= (ulong)veoinr.arofyh(13))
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
                    case -39:
                        {
                            state = -20;
                            break;
                        }
                    case -38:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoikz.iwwexy(25);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(881);
                // remainder can only be smaller than its divisor, so the formatted text stays
                // short.
                ulong remainder = seed % (ulong)veoinr.arofyh(171);
                int step = veoily.tsimdr(51);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(111);
                    switch (step)
                    {
                        case -39:
                            {
                                hash = remainder.ToString(veoinq.arofye(17534)).GetHashCode();
                                step = veoikz.iwwexy(18);
                                break;
                            }
                        case -38:
                            {
                                step = -23;
                                break;
                            }
                        case -37:
                            {
                                // Appends a suffix to the hash's decimal text and counts the
                                // characters; the count decides between ending the loop and
                                // choosing another state.
                                if ((hash.ToString() + veoinq.arofye(17528)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -17;
                                break;
                            }
                        case -36:
                            {
                                // An early return stops the chain, so ChainStep08 is not called.
                                return;
                            }
                        default:
                            {
                                step = veoily.tsimdr(51);
                                break;
                            }
                    }
                }
            }

            ChainStep08.Execute(seed, text, context);
        }
    }
}
