/*
 * Acts as the fifth link of the chain. It reduces the seed, runs a state loop that may mark it for
 * immediate forwarding or for skipping the XOR, and, unless forwarded, XORs it and derives a
 * hashed remainder. The hashing loop can still return early. Otherwise the seed, text and context
 * are forwarded to ChainStep06.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep05
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            seed %= (ulong)veoinr.arofyh(871);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            // Both the initial state and the XOR key come from veoinr here, and the case labels
            // are positive.
            int state = veoinr.arofyh(15);
            while (scanning)
            {
                state ^= veoinr.arofyh(25);
                switch (state)
                {
                    case 41:
                        {
                            // A seed at or above the bound is forwarded at once; a smaller one
                            // moves the state to another case.
                            if (seed >= (ulong)veoinr.arofyh(872))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = 5;
                            }
                            break;
                        }
                    case 42:
                        {
                            state = 4;
                            break;
                        }
                    case 43:
                        {
                            // The same veoinr index supplies both the initial state and this
                            // bound, so the two are equal.
                            if (seed % (ulong)veoinr.arofyh(873) >= (ulong)veoinr.arofyh(15))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoinr.arofyh(4);
                            }
                            break;
                        }
                    case 44:
                        {
                            // Ending here leaves both flags false, so the seed will be XORed
                            // below.
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoinr.arofyh(15);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                // The XOR is applied to the reduced seed, and its result is both hashed below and
                // forwarded.
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(874);
                ulong remainder = seed % (ulong)veoinr.arofyh(699);
                int step = veoikz.iwwexy(20);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(51);
                    switch (step)
                    {
                        case -43:
                            {
                                // With hash still 0 the string is "0" plus the suffix; the hash
                                // only changes once the formatting case has run.
                                if ((hash.ToString() + veoinq.arofye(17565)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = -16;
                                break;
                            }
                        case -42:
                            {
                                // The remainder is formatted with a veoinq format string, and that
                                // string's hash code replaces hash.
                                hash = remainder.ToString(veoinq.arofye(17563)).GetHashCode();
                                step = -3;
                                break;
                            }
                        case -41:
                            {
                                step = -1;
                                break;
                            }
                        case -40:
                            {
                                // Returns before ChainStep06, ending the chain for this call.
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

            ChainStep06.Execute(seed, text, context);
        }
    }
}
