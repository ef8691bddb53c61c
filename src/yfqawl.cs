/*
 * Passes the seed through one more reducing and mixing step on its way to yfqawm.phhrvc. The start
 * state comes from yfqbbf.tsyqqn.skrodw, and the first loop's cases test the seed against an upper
 * bound and a modular condition, or set mix. After the loop, the seed may be XORed. A second loop
 * then builds a hash from a remainder of it and can end the method early.
 */
#nullable enable
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class yfqawl
    {
        internal static void oyqtom(ulong seed, string? licenseKey, yfqazc product)
        {
            int index = default;

            // A remainder can be no larger than the divisor minus one, so the seed's range shrinks
            // here before any test.
            seed = seed % (ulong)yfqbay.skroay(909);

            int state = yfqbbf.tsyqqn.skrodw(36);

            bool mix = false;
            bool skipToNext = false;
            bool looping = true;

            while (looping)
            {
                // Each pass through the loop selects a case by state XOR this key, and each case
                // either sets the next state or clears looping.
                switch (state ^ yfqbay.skroay(530))
                {
                    case -70:
                        {
                            if (seed < (ulong)yfqbay.skroay(910))
                            {
                                state = -15;

                                break;
                            }
                            else
                            {
                                skipToNext = true;
                                looping = false;

                                break;
                            }
                        }
                    case -69:
                        {
                            // The seed is already below the previous bound here, and this modular
                            // test picks whether the loop goes on or ends without mixing.
                            if (seed % (ulong)yfqbay.skroay(911) < (ulong)yfqbay.skroay(38))
                            {
                                state = yfqbbf.tsyqqn.skrodw(24);

                                break;
                            }
                            else
                            {
                                looping = false;

                                break;
                            }
                        }
                    case -68:
                        {
                            state = -10;

                            break;
                        }
                    case -67:
                        {
                            // Setting mix and leaving at once means the XOR after the loop is
                            // applied exactly once.
                            mix = true;
                            looping = false;

                            break;
                        }
                    default:
                        {
                            state = yfqbbf.tsyqqn.skrodw(36);

                            break;
                        }
                }
            }

            if (!skipToNext)
            {
                if (mix)
                {
                    seed ^= (ulong)yfqbay.skroay(912);
                }

                ulong small = seed % (ulong)yfqbay.skroay(525);

                int last = yfqbay.skroay(640);

                looping = true;

                while (looping)
                {
                    switch (last ^ yfqbay.skroay(535))
                    {
                        case 85:
                            {
                                if ((index.ToString() + yfqbax.skroav(42368)).ToArray().Count() < yfqbay.skroay(3))
                                {
                                    last = 17;

                                    break;
                                }
                                else
                                {
                                    looping = false;

                                    break;
                                }
                            }
                        case 86:
                            // The format string comes from yfqbax.skroav, so the text that is
                            // hashed depends on that table as well as on small.
                            index = small.ToString(yfqbax.skroav(42367)).GetHashCode();

                            last = 28;

                            break;
                        case 87:
                            last = 30;

                            break;
                        case 88:
                            // Leaves before the call to yfqawm.phhrvc, so nothing further in the
                            // chain runs.
                            return;
                        default:
                            last = yfqbay.skroay(640);

                            break;
                    }
                }
            }

            yfqawm.phhrvc(seed, licenseKey, product);
        }
    }
}
