/*
 * Forms one stage of a chain that carries a seed, the license key and a yfqazc product value
 * through successive static methods. The seed is cut down by a modulo. A first state loop sets
 * flags that choose whether to skip the rest of this stage or XOR-mix the seed. A second loop
 * hashes a formatted remainder, and unless it returns early the stage hands off to yfqawj.glswce.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawi
    {
        internal static void fbnmrj(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // Reducing modulo a yfqbay.skroay entry keeps the seed below that entry, so the
            // comparisons that follow work on a bounded value.
            seed = seed % (ulong)yfqbay.skroay(897);

            int state = yfqbah.tqekke(79);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // A case runs only when state equals its label XOR this table value; any other
                // value falls to default, which reloads the start state.
                switch (state ^ yfqbay.skroay(1074))
                {
                    case -74:
                        {
                            if (seed < (ulong)yfqbay.skroay(316))
                            {
                                state = yfqazv.knsjmm(37);

                                break;
                            }
                            else
                            {
                                // A seed at or above the bound sets skipToNext, which skips the
                                // block after the loop, but the unchanged seed still goes to the
                                // next stage.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -73:
                        {
                            state = -16;

                            break;
                        }
                    case -72:
                        {
                            if (seed % (ulong)yfqbay.skroay(898) < (ulong)yfqbay.skroay(4))
                            {
                                state = -2;

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -71:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqbah.tqekke(79);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    // Runs only when the loop left through the case that sets mix.
                    seed ^= (ulong)yfqbay.skroay(899);
                }

                ulong small = seed % (ulong)yfqbay.skroay(156);

                int last = yfqbah.tqekke(79);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(1074))
                    {
                        case -75:
                            last = -14;

                            break;
                        case -74:
                            // index is the hash code of small formatted with a table string; .NET
                            // does not promise equal string hash codes between processes.
                            index = small.ToString(yfqbax.skroav(42463)).GetHashCode();

                            last = -16;

                            break;
                        case -73:
                            {
                                if ((index.ToString() + yfqbax.skroav(42436)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = yfqazv.knsjmm(37);

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case -72:
                            // Returning here ends the chain without calling yfqawj.glswce.
                            return;
                        default:
                            last = yfqbah.tqekke(79);

                            break;
                    }
                }
            }

            yfqawj.glswce(seed, licenseKey, product);
        }
    }
}
