/*
 * Carries the seed, license key and product value one stage further, ending with a call to
 * yfqawn.yqxvww. The seed is reduced, then a state loop that begins from yfqaye.paqalb chooses
 * among skipping, plain exit and mixing. When not skipped, the optional XOR is applied. A second
 * loop then formats and hashes a remainder, either returning early or falling through to the
 * hand-off.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawm
    {
        internal static void phhrvc(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // The reduced seed replaces the parameter, so the original incoming value is lost for
            // the rest of the method.
            seed = seed % (ulong)yfqbay.skroay(913);

            int state = yfqaye.paqalb(59);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // Case labels are compared with state XOR this table entry, not with state itself.
                switch (state ^ yfqbay.skroay(365))
                {
                    case -70:
                        {
                            if (seed % (ulong)yfqbay.skroay(265) < (ulong)yfqbay.skroay(18))
                            {
                                state = -14;

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -69:
                        {
                            if (seed < (ulong)yfqbay.skroay(914))
                            {
                                // The next state is read from yfqazi.odxknk rather than written as
                                // a literal, but it still has to land on a label after the XOR for
                                // the loop to move on.
                                state = yfqazi.odxknk(42);

                                break;
                            }
                            else
                            {
                                // A large seed skips the middle block yet is still forwarded.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -68:
                        {
                            state = -13;

                            break;
                        }
                    case -67:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqaye.paqalb(59);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    seed ^= (ulong)yfqbay.skroay(915);
                }

                // small is a second remainder of the possibly mixed seed, used only as input to
                // the hash.
                ulong small = seed % (ulong)yfqbay.skroay(916);

                int last = yfqbay.skroay(31);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(477))
                    {
                        case 87:
                            last = 0;

                            break;
                        case 88:
                            {
                                if ((index.ToString() + yfqbax.skroav(42342)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = 13;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 89:
                            // The hash overwrites the zero that index started with, and the length
                            // test then reads this new value.
                            index = small.ToString(yfqbax.skroav(42334)).GetHashCode();

                            last = yfqbay.skroay(1047);

                            break;
                        case 90:
                            // Returning skips yfqawn.yqxvww entirely.
                            return;
                        default:
                            last = yfqbay.skroay(31);

                            break;
                    }
                }
            }

            yfqawn.yqxvww(seed, licenseKey, product);
        }
    }
}
