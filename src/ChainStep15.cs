/*
 * Closes the chain as its fifteenth link. Like the earlier steps, it reduces the seed, uses a
 * state loop to choose immediate forwarding or skipping the XOR, and otherwise XORs and hashes a
 * remainder. Its loop may also return early. Instead of another ChainStep, it hands the seed, text
 * and context to veoije.ndjhyp.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep15
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Reduces the seed by the last modulus in the chain.
            seed %= (ulong)veoinr.arofyh(912);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoikz.iwwexy(19);
            while (scanning)
            {
                // The state is XORed with a veoinr value before every dispatch, and an unmatched
                // value restarts from veoikz.
                state ^= veoinr.arofyh(293);
                switch (state)
                {
                    case -48:
                        {
                            // A reduced seed at or above the bound goes straight to veoije.ndjhyp
                            // without the XOR.
                            if (seed >= (ulong)veoinr.arofyh(913))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoilf.yrwhig(41);
                            }
                            break;
                        }
                    case -47:
                        {
                            // A secondary remainder at or above the bound sets skipXor and keeps
                            // the seed as reduced.
                            if (seed % (ulong)veoinr.arofyh(264) >= (ulong)veoinr.arofyh(18))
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
                    case -46:
                        {
                            state = -27;
                            break;
                        }
                    case -45:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoikz.iwwexy(19);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(914);
                // The remainder is computed after any XOR and feeds only the hash.
                ulong remainder = seed % (ulong)veoinr.arofyh(915);
                int step = veoinr.arofyh(1063);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(1034);
                    switch (step)
                    {
                        case 55:
                            {
                                hash = remainder.ToString(veoinq.arofye(17479)).GetHashCode();
                                step = veoinr.arofyh(1);
                                break;
                            }
                        case 56:
                            {
                                step = 1;
                                break;
                            }
                        case 57:
                            {
                                // A hash of 12345 prints as five characters, which is added to the
                                // suffix length before comparing with the bound.
                                if ((hash.ToString() + veoinq.arofye(17473)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = 3;
                                break;
                            }
                        case 58:
                            {
                                // Returning here leaves veoije.ndjhyp uncalled.
                                return;
                            }
                        default:
                            {
                                step = veoinr.arofyh(1063);
                                break;
                            }
                    }
                }
            }

            // Receives the final seed, reduced and possibly XORed, together with the original text
            // and context.
            veoije.ndjhyp(seed, text, context);
        }
    }
}
