/*
 * Passes the seed through one more reduction and optional mix before calling yfqaws.tujlvn. The
 * first state loop, started from yfqaye.paqalb, tests the seed against a bound and a modular
 * condition, or sets mix. Unless skipped, the seed may be XORed, and a second loop formats and
 * hashes a remainder. That loop ends either with a return that stops the chain or with a plain
 * exit that allows the hand-off.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawr
    {
        internal static void glnjjx(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // After this line the seed is always below the divisor read from the table.
            seed = seed % (ulong)yfqbay.skroay(934);

            int state = yfqaye.paqalb(55);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // The case is picked by state XOR this key, so the same state value can map to
                // different cases in different stages.
                switch (state ^ yfqbay.skroay(477))
                {
                    case -86:
                        {
                            state = -3;

                            break;
                        }
                    case -85:
                        {
                            // Passing this modular test keeps the loop going; failing it ends the
                            // loop without mixing.
                            if (seed % (ulong)yfqbay.skroay(28) < (ulong)yfqbay.skroay(38))
                            {
                                state = -6;

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -84:
                        {
                            if (seed < (ulong)yfqbay.skroay(935))
                            {
                                state = -4;

                                break;
                            }
                            else
                            {
                                // A seed at or above the bound skips the block after the loop, but
                                // the call at the end still forwards it.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -83:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqaye.paqalb(55);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    seed ^= (ulong)yfqbay.skroay(936);
                }

                ulong small = seed % (ulong)yfqbay.skroay(937);

                int last = yfqbay.skroay(101);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(535))
                    {
                        case 80:
                            last = 25;

                            break;
                        case 81:
                            // Formats small with a table string and stores its hash in index,
                            // replacing the starting zero.
                            index = small.ToString(yfqbax.skroav(47637)).GetHashCode();

                            last = 27;

                            break;
                        case 82:
                            {
                                if ((index.ToString() + yfqbax.skroav(47639)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = yfqbay.skroay(1067);

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 83:
                            // The return ends the method before yfqaws.tujlvn is reached.
                            return;
                        default:
                            last = yfqbay.skroay(101);

                            break;
                    }
                }
            }

            yfqaws.tujlvn(seed, licenseKey, product);
        }
    }
}
