/*
 * Handles the eighth link of the seed chain and forwards to ChainStep09. The seed is reduced and
 * then classified by a state loop. A large seed forwards immediately; a large secondary remainder
 * suppresses the XOR; the last exit applies it. When not forwarded immediately, the seed yields a
 * hashed remainder, and the hashing loop may return before the hand-off.
 */
using System;
using System.Linq;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    internal static class ChainStep08
    {
        internal static void Execute(ulong seed, string? text, veoilv context)
        {
            int hash = 0;
            seed %= (ulong)veoinr.arofyh(882);
            bool callNext = false;
            bool skipXor = false;
            bool scanning = true;
            int state = veoikz.iwwexy(27);
            while (scanning)
            {
                // Each pass XORs the state with a veoinr value before the switch, so assigned
                // values are encoded, not literal case labels.
                state ^= veoinr.arofyh(111);
                switch (state)
                {
                    case -42:
                        {
                            // Setting callNext ends scanning and later skips the whole second
                            // phase.
                            if (seed >= (ulong)veoinr.arofyh(883))
                            {
                                callNext = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -28;
                            }
                            break;
                        }
                    case -41:
                        {
                            // For example, a seed of 9 taken modulo 5 gives 4; if the bound were
                            // 4, skipXor would be set.
                            if (seed % (ulong)veoinr.arofyh(884) >= (ulong)veoinr.arofyh(4))
                            {
                                skipXor = true;
                                scanning = false;
                            }
                            else
                            {
                                state = -22;
                            }
                            break;
                        }
                    case -40:
                        {
                            state = -21;
                            break;
                        }
                    case -39:
                        {
                            scanning = false;
                            break;
                        }
                    default:
                        {
                            // Any unmatched state restarts from the veoikz initial value.
                            state = veoikz.iwwexy(27);
                            break;
                        }
                }
            }

            if (!callNext)
            {
                if (!skipXor)
                    seed ^= (ulong)veoinr.arofyh(885);
                // remainder is used only for the hash and is never forwarded.
                ulong remainder = seed % (ulong)veoinr.arofyh(840);
                int step = veoinr.arofyh(13);
                bool checking = true;
                while (checking)
                {
                    step ^= veoinr.arofyh(51);
                    switch (step)
                    {
                        case 44:
                            {
                                hash = remainder.ToString(veoinq.arofye(17606)).GetHashCode();
                                step = 6;
                                break;
                            }
                        case 45:
                            {
                                step = veoinr.arofyh(14);
                                break;
                            }
                        case 46:
                            {
                                // Concatenates the hash text with a suffix; a hash of 123
                                // contributes three characters.
                                if ((hash.ToString() + veoinq.arofye(17600)).ToArray().Count() >= veoinr.arofyh(3))
                                    checking = false;
                                else
                                    step = 7;
                                break;
                            }
                        case 47:
                            {
                                // Returns before ChainStep09, ending the chain here.
                                return;
                            }
                        default:
                            {
                                step = veoinr.arofyh(13);
                                break;
                            }
                    }
                }
            }

            ChainStep09.Execute(seed, text, context);
        }
    }
}
