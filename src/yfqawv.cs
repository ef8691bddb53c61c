/*
 * Begins the value-returning chain. It reduces the seed, and for a seed below a table bound it may
 * XOR it and runs a two-level state loop. That loop formats a remainder into valid and either
 * returns a table-derived bool or exits. Any other path forwards the seed, license key and product
 * to yfqaww.xjnace and returns its result.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawv
    {
        internal static bool nnykdr(ulong seed, string? licenseKey, yfqazc product)
        {
            string? valid = default;

            // The reduced value is also what yfqaww.xjnace receives if the state block is skipped
            // or exits.
            seed = seed % (ulong)yfqbay.skroay(943);

            // The seed is converted to decimal for this comparison; a seed at or above the bound
            // goes straight to yfqaww.xjnace.
            if ((decimal)seed < new decimal(yfqbay.skroay(509)))
            {
                if (seed % (ulong)yfqbay.skroay(483) < (ulong)yfqbay.skroay(555))
                {
                    seed ^= (ulong)yfqbay.skroay(944);
                }

                ulong small = seed % (ulong)yfqbay.skroay(945);

                int last = yfqaye.paqalb(56);

                int route = 25;

                bool looping = true;

                while (looping)
                {
                    // route picks the outer case through an XOR with a table key, while the inner
                    // switch below tests last directly.
                    switch (route ^ yfqbay.skroay(498))
                    {
                        case 76:
                            last = yfqaye.paqalb(56);

                            route = 25;

                            break;
                        case 77:
                            {
                                bool handled = true;

                                switch (last)
                                {
                                    case -79:
                                        {
                                            // valid starts null, and C# string concatenation
                                            // treats null as empty, so this count is of the table
                                            // string alone until valid is set.
                                            if ((valid + yfqbax.skroav(42457)).ToArray().Count() < yfqbay.skroay(3))
                                            {
                                                last = -32;
                                            }
                                            else
                                            {
                                                looping = false;
                                            }

                                            break;
                                        }
                                    case -78:
                                        valid = small.ToString(yfqbax.skroav(42434));

                                        last = -27;

                                        break;
                                    case -77:
                                        last = -25;

                                        break;
                                    case -76:
                                        // Returns whether table entry 1 is nonzero, ending the
                                        // chain before yfqaww.xjnace.
                                        return yfqbay.skroay(1) != 0;
                                    default:
                                        handled = false;

                                        break;
                                }

                                if (handled)
                                {
                                    // Each handled case XORs last with a key before the next pass,
                                    // so the literals assigned above map to labels only after that
                                    // XOR.
                                    last ^= yfqbay.skroay(1077);

                                    route = yfqbay.skroay(481);
                                }
                                else
                                {
                                    // An unmatched last sends route to another outer case instead
                                    // of ending the loop.
                                    route = 26;
                                }

                                break;
                            }
                        case 78:
                            route = 24;

                            break;
                        case 79:
                            last ^= yfqbay.skroay(1077);

                            route = yfqbay.skroay(481);

                            break;
                        default:
                            route = yfqbay.skroay(481);

                            break;
                    }
                }
            }

            // Leaving the loop with looping false, or skipping the block, ends up here.
            return yfqaww.xjnace(seed, licenseKey, product);
        }
    }
}
