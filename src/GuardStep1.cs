/*
 * Reduces the incoming value, runs it through two switch-driven state loops, and then either
 * forwards the reduced value, key, log and message slot to GuardStep2.Evaluate or returns a result
 * of its own. Before each switch the state is XORed with a lookup value, so the case taken is the
 * assigned number XOR that lookup, not the number written in the code. The first loop picks
 * between forwarding, masking the value or leaving it alone. The second fills message and hash and
 * makes a final forward-or-return choice. Key and log are only passed on and never read.
 */
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep1
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // Every later test sees only this residue, so value stays below the divisor until the
            // mask step. A divisor of zero makes this line throw DivideByZeroException.
            value %= (ulong)dsjpgh.lkbdvi(640);

            bool mask = false;
            bool resolved = false;
            int state = dsjpgh.lkbdvi(15);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(1085);

                switch (state)
                {
                    case 140:
                        // value was just reduced, so a threshold at or above the divisor at the
                        // top can never be met here.
                        if (value >= (ulong)dsjpgh.lkbdvi(641))
                        {
                            return GuardStep2.Evaluate(value, key, log, out message);
                        }

                        state = 6;
                        break;

                    case 141:
                        // A minimum of zero makes this test always pass, and a minimum at or above
                        // the divisor makes it always fail.
                        if (value % (ulong)dsjpgh.lkbdvi(642) >= (ulong)dsjpgh.lkbdvi(4))
                        {
                            resolved = true;
                            break;
                        }

                        state = 4;
                        break;

                    case 142:
                        state = 5;
                        break;

                    case 143:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpgh.lkbdvi(15);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(643);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(644);
            state = dsjpfb.lltonx(86);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1087);

                switch (state)
                {
                    case -141:
                        // message stays null until this case runs, so the Substring case works
                        // only if it is reached afterwards.
                        message = string.Format(dsjpgg.lkbdvf(18886), value);
                        state = -27;
                        break;

                    case -140:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = -23;
                        break;

                    case -139:
                        state = -28;
                        break;

                    case -138:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18897)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep2.Evaluate(value, key, log, out message);
                        }

                        state = dsjpfo.tpinwf(127);
                        break;

                    case -137:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18926)).GetHashCode();
                        state = -25;
                        break;

                    case -136:
                        // The result comes only from the lookup at index 1 compared with zero.
                        // Nothing computed above feeds into it.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpfb.lltonx(86);
                        break;
                }
            }
        }
    }
}
