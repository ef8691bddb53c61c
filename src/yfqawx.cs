/*
 * Reduces the seed again and, for a seed below a table bound, may XOR it and runs a nested state
 * loop. That loop formats a remainder into valid, checks its length and can return a table-derived
 * bool. When the loop exits, or the seed fails the bound, the method returns the result of
 * yfqawy.xfdnyb, so the bool travels back through every earlier stage to the caller.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawx
    {
        internal static bool ivcjfn(ulong seed, string? licenseKey, yfqazc product)
        {
            string? valid = default;

            // The seed shrinks to below this stage's divisor before the bound test.
            seed = seed % (ulong)yfqbay.skroay(950);

            // Comparing as decimal keeps the ulong seed and the int table value in one type; a
            // seed at or above the bound skips straight to yfqawy.xfdnyb.
            if ((decimal)seed < new decimal(yfqbay.skroay(951)))
            {
                if (seed % (ulong)yfqbay.skroay(809) < (ulong)yfqbay.skroay(745))
                {
                    seed ^= (ulong)yfqbay.skroay(952);
                }

                ulong small = seed % (ulong)yfqbay.skroay(953);

                int last = yfqbay.skroay(1067);

                int route = yfqazi.odxknk(33);

                bool looping = true;

                while (looping)
                {
                    // Dispatch uses route XOR this key, so route's literal values only match
                    // labels after that XOR.
                    switch (route ^ yfqbay.skroay(523))
                    {
                        case -82:
                            route = -27;

                            break;
                        case -81:
                            {
                                bool handled = true;

                                switch (last)
                                {
                                    case 76:
                                        last = yfqbay.skroay(481);

                                        break;
                                    case 77:
                                        // The format string comes from the yfqbax table, so valid
                                        // depends on that table and on small.
                                        valid = small.ToString(yfqbax.skroav(42395));

                                        last = 25;

                                        break;
                                    case 78:
                                        {
                                            // If valid is still null here, the concatenation
                                            // counts only the table string's characters.
                                            if ((valid + yfqbax.skroav(42389)).ToArray().Count() < yfqbay.skroay(3))
                                            {
                                                last = 24;
                                            }
                                            else
                                            {
                                                looping = false;
                                            }

                                            break;
                                        }
                                    case 79:
                                        // Returns whether table entry 1 is nonzero and does not
                                        // call yfqawy.xfdnyb.
                                        return yfqbay.skroay(1) != 0;
                                    default:
                                        handled = false;

                                        break;
                                }

                                if (handled)
                                {
                                    // This XOR turns the value just stored in last into the label
                                    // for the next pass.
                                    last ^= yfqbay.skroay(477);

                                    route = yfqbah.tqekke(70);
                                }
                                else
                                {
                                    route = -5;
                                }

                                break;
                            }
                        case -80:
                            last = yfqbay.skroay(1067);

                            route = yfqazi.odxknk(33);

                            break;
                        case -79:
                            last ^= yfqbay.skroay(477);

                            route = yfqbah.tqekke(70);

                            break;
                        default:
                            route = yfqbah.tqekke(70);

                            break;
                    }
                }
            }

            // The seed passed on is the reduced one, XOR-mixed if its remainder passed the test
            // above.
            return yfqawy.xfdnyb(seed, licenseKey, product);
        }
    }
}
