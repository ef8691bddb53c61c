/*
 * Follows the same bool-returning pattern as the previous stage with different table indexes. The
 * seed is reduced, and if it is below a bound it may be XORed and drives a nested state loop. That
 * loop stores a formatted remainder in valid, tests its length, and can return a table-derived
 * bool. Otherwise the method returns whatever yfqawx.ivcjfn returns.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqaww
    {
        internal static bool xjnace(ulong seed, string? licenseKey, yfqazc product)
        {
            string? valid = default;

            // The caller's seed was already reduced once; this second modulo narrows it again with
            // a different divisor.
            seed = seed % (ulong)yfqbay.skroay(946);

            if ((decimal)seed < new decimal(yfqbay.skroay(947)))
            {
                // The XOR applies when the seed's remainder is below a table value, with no
                // separate flag as in the void stages.
                if (seed % (ulong)yfqbay.skroay(471) < (ulong)yfqbay.skroay(96))
                {
                    seed ^= (ulong)yfqbay.skroay(948);
                }

                ulong small = seed % (ulong)yfqbay.skroay(949);

                int last = yfqbah.tqekke(78);

                int route = yfqbay.skroay(38);

                bool looping = true;

                while (looping)
                {
                    // The outer loop dispatches on route XOR a key, and its inner switch tests
                    // last without any XOR.
                    switch (route ^ yfqbay.skroay(498))
                    {
                        case 87:
                            {
                                bool handled = true;

                                switch (last)
                                {
                                    case -87:
                                        last = -30;

                                        break;
                                    case -86:
                                        // valid is the remainder formatted with a table string,
                                        // later measured by the length test.
                                        valid = small.ToString(yfqbax.skroav(42421));

                                        last = -32;

                                        break;
                                    case -85:
                                        {
                                            // Until valid is assigned it is null, and
                                            // concatenating null adds nothing to the counted text.
                                            if ((valid + yfqbax.skroav(42423)).ToArray().Count() < yfqbay.skroay(3))
                                            {
                                                last = -25;
                                            }
                                            else
                                            {
                                                looping = false;
                                            }

                                            break;
                                        }
                                    case -84:
                                        // A return here gives the table-derived bool and skips
                                        // yfqawx.ivcjfn.
                                        return yfqbay.skroay(1) != 0;
                                    default:
                                        handled = false;

                                        break;
                                }

                                if (handled)
                                {
                                    // Handled cases XOR last with this key so the next pass
                                    // reaches a different inner label.
                                    last ^= yfqbay.skroay(523);

                                    route = yfqbay.skroay(0);
                                }
                                else
                                {
                                    // An unhandled last moves route on rather than stopping the
                                    // loop.
                                    route = 15;
                                }

                                break;
                            }
                        case 88:
                            route = 14;

                            break;
                        case 89:
                            last = yfqbah.tqekke(78);

                            route = yfqbay.skroay(38);

                            break;
                        case 90:
                            last ^= yfqbay.skroay(523);

                            route = yfqbay.skroay(0);

                            break;
                        default:
                            route = yfqbay.skroay(0);

                            break;
                    }
                }
            }

            return yfqawx.ivcjfn(seed, licenseKey, product);
        }
    }
}
