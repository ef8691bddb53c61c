/*
 * Runs one further stage of the seed chain before yfqawr.glnjjx. The incoming seed is reduced. A
 * state loop starting from a table value decides whether to skip the middle block, stop plainly or
 * set mix. When not skipped, a second loop, started from yfqbah.tqekke, hashes a formatted
 * remainder and may return before the hand-off. The license key and product value are forwarded
 * unchanged.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawq
    {
        internal static void tktnvv(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // The reduced seed is what every test and the hand-off below see.
            seed = seed % (ulong)yfqbay.skroay(931);

            int state = yfqbay.skroay(18);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // Labels match state XOR this key, so the literal states assigned in the cases
                // only make sense after that XOR.
                switch (state ^ yfqbay.skroay(1076))
                {
                    case 74:
                        {
                            state = 12;

                            break;
                        }
                    case 75:
                        {
                            if (seed % (ulong)yfqbay.skroay(466) < (ulong)yfqbay.skroay(14))
                            {
                                state = 11;

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case 76:
                        {
                            if (seed < (ulong)yfqbay.skroay(932))
                            {
                                state = yfqbay.skroay(37);

                                break;
                            }
                            else
                            {
                                // When the seed is too large, skipToNext makes the stage forward
                                // it without mixing or hashing.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case 77:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqbay.skroay(18);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    // The XOR runs only when the mix case ended the loop.
                    seed ^= (ulong)yfqbay.skroay(933);
                }

                ulong small = seed % (ulong)yfqbay.skroay(273);

                int last = yfqbah.tqekke(79);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(1074))
                    {
                        case -74:
                            // index gets the hash code of small's formatted text; string hash
                            // codes are not guaranteed to match across processes.
                            index = small.ToString(yfqbax.skroav(47659)).GetHashCode();

                            last = -16;

                            break;
                        case -73:
                            {
                                if ((index.ToString() + yfqbax.skroav(47653)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = -2;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case -72:
                            last = yfqazv.knsjmm(37);

                            break;
                        case -71:
                            // Returning here means yfqawr.glnjjx is not called for this seed.
                            return;
                        default:
                            last = yfqbah.tqekke(79);

                            break;
                    }
                }
            }

            // The seed passed on is the reduced one, XOR-mixed if mix was set.
            yfqawr.glnjjx(seed, licenseKey, product);
        }
    }
}
