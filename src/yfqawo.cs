/*
 * Performs another stage of the seed chain that ends by calling yfqawp.ctmsre. It shrinks the seed
 * with a modulo and runs a state loop seeded from yfqbbf.tsyqqn.skrodw to choose between skipping,
 * plain exit and XOR-mixing. If the seed is not skipped, a second loop hashes a formatted
 * remainder and may return early. Only the seed is changed; the key and product pass through.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawo
    {
        internal static void yaplfb(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // Reducing first keeps the bound test in the loop meaningful whatever size of seed the
            // previous stage produced.
            seed = seed % (ulong)yfqbay.skroay(922);

            int state = yfqbbf.tsyqqn.skrodw(23);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // A state that matches no label after this XOR goes to default, which restores the
                // start state for the next pass.
                switch (state ^ yfqbay.skroay(498))
                {
                    case -85:
                        {
                            if (seed < (ulong)yfqbay.skroay(923))
                            {
                                state = yfqaye.paqalb(55);

                                break;
                            }
                            else
                            {
                                // A seed at or above the bound sets skipToNext, so the mixing and
                                // hashing block is skipped while the hand-off still runs.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -84:
                        {
                            state = -6;

                            break;
                        }
                    case -83:
                        {
                            if (seed % (ulong)yfqbay.skroay(924) < (ulong)yfqbay.skroay(17))
                            {
                                // Passing this test keeps the loop going toward another case;
                                // failing it ends the loop with mix still false.
                                state = -8;

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -82:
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
                    // Mixing uses a table entry as the XOR mask, so the forwarded seed differs
                    // from the reduced one only when mix was set.
                    seed ^= (ulong)yfqbay.skroay(925);
                }

                ulong small = seed % (ulong)yfqbay.skroay(648);

                int last = yfqbay.skroay(12);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(1031))
                    {
                        case 87:
                            {
                                if ((index.ToString() + yfqbax.skroav(47688)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = 8;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 88:
                            last = 10;

                            break;
                        case 89:
                            // index is overwritten with the hash of small's formatted text before
                            // the length test reads it again.
                            index = small.ToString(yfqbax.skroav(47687)).GetHashCode();

                            last = 5;

                            break;
                        case 90:
                            // This return stops the chain before yfqawp.ctmsre.
                            return;
                        default:
                            last = yfqbay.skroay(12);

                            break;
                    }
                }
            }

            yfqawp.ctmsre(seed, licenseKey, product);
        }
    }
}
