/*
 * Performs the tenth link of the chain, forwarding to ChainStep11. The seed is reduced, and then a
 * loop over an XOR-transformed state sets at most one flag. One flag forwards at once; the other
 * keeps the seed free of the XOR. Non-forwarded seeds are hashed through a formatted remainder,
 * and a character-count check lets the method forward or return.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep10
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Reduces the seed by this step's modulus before any test runs.
            seed %= (ulong)veoinr.arofyh(891);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoibm.iykfsl(12);
            while (scanning)
            {
                // The key from veoinr is applied at the top of every pass, so the label matched is
                // the XORed state.
                state ^= veoinr.arofyh(293);
                switch (state)
                {
                    case -51:
                        {
                            // For instance, 17 modulo 6 is 5; a remainder at or above the bound
                            // sets skipXor and ends scanning.
                            if (seed % (ulong)veoinr.arofyh(893) >= (ulong)veoinr.arofyh(15))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -25;
                            }
                            break;
                        }
                    case -50:
                        {
                            state = -7;
                            break;
                        }
                    case -49:
                        {
                            // Forwarding here skips the hashing loop and its possible return.
                            if (seed >= (ulong)veoinr.arofyh(892))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoibm.iykfsl(36);
                            }
                            break;
                        }
                    case -48:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            state = veoibm.iykfsl(12);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(894);
                // Computes the remainder from the seed after any XOR; it is used only for hashing.
                ulong remainder = seed % (ulong)veoinr.arofyh(895);
                int step = veoily.tsimdr(50);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(1066);
                    switch (step)
                    {
                        case -41:
                            {
                                hash = remainder.ToString(veoinq.arofye(17573)).GetHashCode();
                                step = -32;
                                break;
                            }
                        case -40:
                            {
                                // Counts the characters of the hash text plus a suffix; if it
                                // falls short, the state comes from veoikz and the loop continues.
                                if ((hash.ToString() + veoinq.arofye(17575)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = veoikz.iwwexy(25);
                                break;
                            }
                        case -39:
                            {
                                step = -31;
                                break;
                            }
                        case -38:
                            {
                                // Returns before ChainStep11, ending the chain for this seed.
                                return;
                            }
                        default:
                            {
                                step = veoily.tsimdr(50);
                                break;
                            }
                    }
                }
            }

            ChainStep11.Execute(seed, text, context);
        }
    }
}
