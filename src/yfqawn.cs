/*
 * Takes the seed from the previous stage, reduces it, and runs a state loop that may skip the
 * middle block, exit plainly or mark the seed for mixing. When not skipped, it applies the
 * optional XOR and runs a second loop that hashes a formatted remainder, with a return that ends
 * the chain. Otherwise it forwards the seed, license key and product to yfqawo.yaplfb.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawn
    {
        internal static void yqxvww(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // The divisor is a table entry, so the seed's range after this line depends on
            // yfqbay.skroay.
            seed = seed % (ulong)yfqbay.skroay(917);

            int state = yfqbay.skroay(15);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // Cases are reached only through state XOR this key; the literal states set inside
                // the cases are chosen to match labels after that XOR.
                switch (state ^ yfqbay.skroay(1000))
                {
                    case 87:
                        {
                            if (seed < (ulong)yfqbay.skroay(918))
                            {
                                state = 8;

                                break;
                            }
                            else
                            {
                                // Leaving with skipToNext set means neither the XOR nor the
                                // hashing loop runs for this seed.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case 88:
                        {
                            if (seed % (ulong)yfqbay.skroay(919) < (ulong)yfqbay.skroay(17))
                            {
                                state = yfqbay.skroay(18);

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case 89:
                        {
                            state = 9;

                            break;
                        }
                    case 90:
                        {
                            // This is the only case that sets mix, which is what triggers the XOR
                            // after the loop.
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
                    seed ^= (ulong)yfqbay.skroay(920);
                }

                ulong small = seed % (ulong)yfqbay.skroay(921);

                int last = yfqazv.knsjmm(37);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(535))
                    {
                        case -76:
                            last = yfqbbf.tsyqqn.skrodw(23);

                            break;
                        case -75:
                            {
                                // The length of the index text plus a table string is counted;
                                // below the bound the loop goes on, otherwise it stops and the
                                // hand-off follows.
                                if ((index.ToString() + yfqbax.skroav(47710)).ToArray().Count() < yfqbay.skroay(3))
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
                        case -74:
                            index = small.ToString(yfqbax.skroav(47701)).GetHashCode();

                            last = -4;

                            break;
                        case -73:
                            // The only return in the method; taking it means yfqawo.yaplfb is
                            // never called.
                            return;
                        default:
                            last = yfqazv.knsjmm(37);

                            break;
                    }
                }
            }

            yfqawo.yaplfb(seed, licenseKey, product);
        }
    }
}
