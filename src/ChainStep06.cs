/*
 * Implements the sixth link, forwarding to ChainStep07. A modulus first bounds the seed, and a
 * loop of XOR-driven states then decides whether to forward immediately, to skip the XOR, or
 * neither. In the last two cases the seed's remainder is formatted and hashed, and a
 * character-count test either finishes the loop or returns before forwarding. Only the seed
 * changes between steps; text and context pass through.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep06
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            // Its modulus is unique to this step, so the seed's range narrows at each link.
            seed %= (ulong)veoinr.arofyh(875);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoikz.iwwexy(15);
            while (scanning)
            {
                // Each pass XORs the state before dispatch; the default case reloads the same
                // initial value from veoikz.
                state ^= veoinr.arofyh(51);
                switch (state)
                {
                    case -39:
                        {
                            state = -15;
                            break;
                        }
                    case -38:
                        {
                            // Forwarding is decided here; setting callNext also ends scanning, so
                            // no later case runs.
                            if (seed >= (ulong)veoinr.arofyh(876))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -13;
                            }
                            break;
                        }
                    case -37:
                        {
                            // This remainder test uses the same veoinr index as ChainStep03's, but
                            // it compares against a different bound.
                            if (seed % (ulong)veoinr.arofyh(865) >= (ulong)veoinr.arofyh(14))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = veoibk.mpgybj(43);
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
                            state = veoikz.iwwexy(15);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                // Runs only while skipXor is false; a seed of 6 XORed with 3, say, becomes 5.
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(877);
                ulong remainder = seed % (ulong)veoinr.arofyh(797);
                int step = veoikz.iwwexy(24);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(508);
                    switch (step)
                    {
                        case -44:
                            {
                                // Counts the characters of the hash text plus a suffix and ends
                                // the loop once the count reaches the bound.
                                if ((hash.ToString() + veoinq.arofye(17548)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = veoilf.yrwhig(57);
                                break;
                            }
                        case -43:
                            {
                                hash = remainder.ToString(veoinq.arofye(17525)).GetHashCode();
                                step = -30;
                                break;
                            }
                        case -42:
                            {
                                step = -32;
                                break;
                            }
                        case -41:
                            {
                                // Returning skips ChainStep07 and leaves the seed unforwarded.
                                return;
                            }
                        default:
                            {
                                step = veoikz.iwwexy(24);
                                break;
                            }
                    }
                }
            }

            // Whatever value the seed now holds, reduced and perhaps XORed, is what ChainStep07
            // receives.
            ChainStep07.Execute(seed, text, context);
        }
    }
}
