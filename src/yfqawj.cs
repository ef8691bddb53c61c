/*
 * Applies the same pattern as the stage before it, with its own table indexes and case labels, and
 * passes the seed on to yfqawk.tovuor. First it reduces the seed and runs a state loop that
 * decides between skipping, plain exit and XOR-mixing. Then, unless skipped, it runs a second loop
 * that hashes a formatted remainder of the seed and may return before the hand-off. The license
 * key and product are never read here, only forwarded.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawj
    {
        internal static void glswce(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // The seed that arrives was already reduced by the previous stage and is reduced again
            // here by a different table entry.
            seed = seed % (ulong)yfqbay.skroay(900);

            int state = yfqbay.skroay(15);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // The key here is a different table entry from the second loop's key, so the two
                // loops' labels cannot be compared directly.
                switch (state ^ yfqbay.skroay(564))
                {
                    case 71:
                        {
                            if (seed % (ulong)yfqbay.skroay(902) < (ulong)yfqbay.skroay(4))
                            {
                                state = 4;

                                break;
                            }
                            else
                            {
                                // This exit leaves mix false, so the seed is forwarded without the
                                // XOR below.
                                looping = false;

                                break;
                            }
                        }
                    case 72:
                        {
                            state = 6;

                            break;
                        }
                    case 73:
                        {
                            if (seed < (ulong)yfqbay.skroay(901))
                            {
                                state = 9;

                                break;
                            }
                            else
                            {
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case 74:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqbay.skroay(15);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    seed ^= (ulong)yfqbay.skroay(903);
                }

                ulong small = seed % (ulong)yfqbay.skroay(786);

                int last = yfqbay.skroay(16);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(1076))
                    {
                        case 76:
                            last = 10;

                            break;
                        case 77:
                            {
                                // index starts at zero, so if this test runs before the hashing
                                // case the text is built from "0".
                                if ((index.ToString() + yfqbax.skroav(42428)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = 9;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 78:
                            index = small.ToString(yfqbax.skroav(42427)).GetHashCode();

                            last = yfqbay.skroay(12);

                            break;
                        case 79:
                            // The only exit that skips yfqawk.tovuor; every other way out of this
                            // method makes that call.
                            return;
                        default:
                            last = yfqbay.skroay(16);

                            break;
                    }
                }
            }

            // The seed forwarded is the reduced value, XOR-mixed only if mix was set.
            yfqawk.tovuor(seed, licenseKey, product);
        }
    }
}
