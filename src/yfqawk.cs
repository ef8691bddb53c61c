/*
 * Continues the seed chain toward yfqawl.oyqtom. The incoming seed is reduced by a modulo. A state
 * loop whose start value comes from yfqaye.paqalb either skips the middle block, exits plainly or
 * marks the seed for an XOR. When not skipped, a second loop formats and hashes a remainder of the
 * seed. That loop either returns, which stops the chain, or ends and lets the hand-off run.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawk
    {
        internal static void tovuor(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // Every later comparison in this method sees only this remainder, not the value the
            // caller passed.
            seed = seed % (ulong)yfqbay.skroay(904);

            int state = yfqaye.paqalb(54);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // The XOR key differs from the one used in the other stages, which is why the case
                // labels differ even though the cases do the same jobs.
                switch (state ^ yfqbay.skroay(1015))
                {
                    case -81:
                        {
                            if (seed < (ulong)yfqbay.skroay(905))
                            {
                                state = -3;

                                break;
                            }
                            else
                            {
                                // skipToNext bypasses only the mixing and hashing block; the call
                                // at the end still runs.
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -80:
                        {
                            state = -4;

                            break;
                        }
                    case -79:
                        {
                            if (seed % (ulong)yfqbay.skroay(906) < (ulong)yfqbay.skroay(3))
                            {
                                state = yfqazv.knsjmm(34);

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -78:
                        {
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqaye.paqalb(54);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    // The XOR happens after the loop so it works on the reduced seed; moving it
                    // before the modulo would change what is forwarded.
                    seed ^= (ulong)yfqbay.skroay(907);
                }

                // small feeds only the hashing case; it does not change the seed that is passed
                // on.
                ulong small = seed % (ulong)yfqbay.skroay(908);

                int last = yfqbay.skroay(1067);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(460))
                    {
                        case 77:
                            last = 24;

                            break;
                        case 78:
                            {
                                if ((index.ToString() + yfqbax.skroav(42402)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = 5;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 79:
                            index = small.ToString(yfqbax.skroav(42393)).GetHashCode();

                            last = yfqbay.skroay(481);

                            break;
                        case 80:
                            // Returns without forwarding the seed, so the chain stops at this
                            // stage.
                            return;
                        default:
                            last = yfqbay.skroay(1067);

                            break;
                    }
                }
            }

            yfqawl.oyqtom(seed, licenseKey, product);
        }
    }
}
