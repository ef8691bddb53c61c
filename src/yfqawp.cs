/*
 * Continues the seed chain and finishes by calling yfqawq.tktnvv. The seed is reduced by a modulo,
 * and a state loop that starts from yfqazv.knsjmm either marks it to skip the middle block, exits
 * plainly or sets the flag that XOR-mixes it. When not skipped, a second loop hashes a formatted
 * remainder of the seed and may return, which stops the chain at this stage.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawp
    {
        internal static void ctmsre(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // Only the remainder matters below, so two seeds that differ by a multiple of the
            // divisor behave the same from here on.
            seed = seed % (ulong)yfqbay.skroay(926);

            int state = yfqazv.knsjmm(37);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // The next case depends on state XOR this table value; default restores the start
                // state when nothing matches.
                switch (state ^ yfqbay.skroay(1076))
                {
                    case -72:
                        {
                            state = -2;

                            break;
                        }
                    case -71:
                        {
                            if (seed < (ulong)yfqbay.skroay(927))
                            {
                                state = -4;

                                break;
                            }
                            else
                            {
                                // skipToNext bypasses the rest of this stage's work but not the
                                // call to the next stage.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -70:
                        {
                            // Failing this modular test ends the loop without setting mix, so no
                            // XOR is applied.
                            if (seed % (ulong)yfqbay.skroay(928) < (ulong)yfqbay.skroay(4))
                            {
                                state = -3;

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
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqazv.knsjmm(37);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    // The mask is applied after the first loop, when the decision to mix is final.
                    seed ^= (ulong)yfqbay.skroay(929);
                }

                ulong small = seed % (ulong)yfqbay.skroay(930);

                int last = yfqbay.skroay(3);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(535))
                    {
                        case 72:
                            last = 1;

                            break;
                        case 73:
                            {
                                if ((index.ToString() + yfqbax.skroav(47673)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = yfqbay.skroay(4);

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 74:
                            // Hashing the formatted remainder gives index a value that the length
                            // test in the neighbouring case measures.
                            index = small.ToString(yfqbax.skroav(47664)).GetHashCode();

                            last = 0;

                            break;
                        case 75:
                            // Returns before yfqawq.tktnvv, ending the chain here.
                            return;
                        default:
                            last = yfqbay.skroay(3);

                            break;
                    }
                }
            }

            yfqawq.tktnvv(seed, licenseKey, product);
        }
    }
}
