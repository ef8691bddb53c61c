/*
 * Forms the last of the reducing stages and hands the seed, license key and product to
 * yfqawt.paaqch. It reduces the seed, then runs a state loop from yfqbbf.tsyqqn.skrodw that can
 * skip the middle block, end plainly or set mix. When not skipped, the seed may be XORed, and a
 * second loop hashes a formatted remainder. A return in that loop stops the chain before
 * yfqawt.paaqch.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqaws
    {
        internal static void tujlvn(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // This remainder bounds the seed before the tests and the final hand-off.
            seed = seed % (ulong)yfqbay.skroay(938);

            int state = yfqbbf.tsyqqn.skrodw(23);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // Only a state whose XOR with this key equals a label runs that case; others reset
                // to the start state.
                switch (state ^ yfqbay.skroay(541))
                {
                    case -75:
                        {
                            if (seed < (ulong)yfqbay.skroay(939))
                            {
                                state = -2;

                                break;
                            }
                            else
                            {
                                // skipToNext avoids the mixing and hashing block, yet the
                                // unchanged seed still reaches yfqawt.paaqch.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -74:
                        {
                            if (seed % (ulong)yfqbay.skroay(608) < (ulong)yfqbay.skroay(38))
                            {
                                state = yfqbbf.tsyqqn.skrodw(36);

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -73:
                        {
                            state = -1;

                            break;
                        }
                    case -72:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqbbf.tsyqqn.skrodw(23);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    // The seed changes only when mix was set by its case in the first loop.
                    seed ^= (ulong)yfqbay.skroay(940);
                }

                ulong small = seed % (ulong)yfqbay.skroay(941);

                int last = yfqbay.skroay(14);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(1078))
                    {
                        case 86:
                            // Stores the hash of small's formatted text in index for the length
                            // test that follows.
                            index = small.ToString(yfqbax.skroav(47623)).GetHashCode();

                            last = 11;

                            break;
                        case 87:
                            last = yfqbay.skroay(13);

                            break;
                        case 88:
                            {
                                if ((index.ToString() + yfqbax.skroav(47617)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = 10;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 89:
                            // Returning here keeps yfqawt.paaqch, and so the latch check there,
                            // from running.
                            return;
                        default:
                            last = yfqbay.skroay(14);

                            break;
                    }
                }
            }

            yfqawt.paaqch(seed, licenseKey, product);
        }
    }
}
