using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep3
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // Any later threshold or residue test works on this reduced value. A zero divisor
            // raises DivideByZeroException.
            value %= (ulong)dsjpgh.lkbdvi(650);

            bool mask = false;
            bool resolved = false;
            int state = dsjpgh.lkbdvi(1021);

            while (!resolved)
            {
                // Because every pass XORs state before switching, reading a case label alone does
                // not show which assignment leads to it.
                state ^= dsjpgh.lkbdvi(427);

                switch (state)
                {
                    case 143:
                        // The loop ends without mask when the residue reaches the minimum. If the
                        // minimum is zero, that holds for every value.
                        if (value % (ulong)dsjpgh.lkbdvi(652) >= (ulong)dsjpgh.lkbdvi(2))
                        {
                            resolved = true;
                            break;
                        }

                        state = 27;
                        break;

                    case 144:
                        if (value >= (ulong)dsjpgh.lkbdvi(651))
                        {
                            return GuardStep4.Evaluate(value, key, log, out message);
                        }

                        state = 6;
                        break;

                    case 145:
                        state = 24;
                        break;

                    case 146:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpgh.lkbdvi(1021);
                        break;
                }
            }

            if (mask)
            {
                // The XOR can carry value above the divisor from the top, so remainder below
                // applies its own modulus again.
                value ^= (ulong)dsjpgh.lkbdvi(653);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(654);
            state = dsjpgh.lkbdvi(1);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1087);

                switch (state)
                {
                    case 144:
                        message = string.Format(dsjpgg.lkbdvf(18802), value);
                        state = 2;
                        break;

                    case 145:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18818)).GetHashCode();
                        state = 3;
                        break;

                    case 146:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18844)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep4.Evaluate(value, key, log, out message);
                        }

                        state = 1;
                        break;

                    case 147:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = dsjpgh.lkbdvi(13);
                        break;

                    case 148:
                        state = 5;
                        break;

                    case 149:
                        // Only the lookup at index 1 decides this result. value and hash do not
                        // affect it.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpgh.lkbdvi(1);
                        break;
                }
            }
        }
    }
}
