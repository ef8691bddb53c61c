using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep6
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // The threshold and residue tests below operate on this bounded value. A zero divisor
            // throws instead.
            value %= (ulong)dsjpgh.lkbdvi(665);

            bool mask = false;
            bool resolved = false;
            int state = dsjpdj.paagiq(82);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(1090);

                switch (state)
                {
                    case -146:
                        // A minimum of zero lets every value end the loop here without mask.
                        if (value % (ulong)dsjpgh.lkbdvi(667) >= (ulong)dsjpgh.lkbdvi(2))
                        {
                            resolved = true;
                            break;
                        }

                        state = -7;
                        break;

                    case -145:
                        state = -25;
                        break;

                    case -144:
                        // A threshold at or above the divisor from the top can never be reached by
                        // the reduced value.
                        if (value >= (ulong)dsjpgh.lkbdvi(666))
                        {
                            return GuardStep7.Evaluate(value, key, log, out message);
                        }

                        state = dsjpfb.lltonx(86);
                        break;

                    case -143:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpdj.paagiq(82);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(580);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(668);
            state = dsjpgh.lkbdvi(639);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1092);

                switch (state)
                {
                    case 144:
                        message = string.Format(dsjpgg.lkbdvf(18459), value);
                        state = 29;
                        break;

                    case 145:
                        // message must already hold the Format result, because a null message
                        // throws NullReferenceException on this call.
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = 25;
                        break;

                    case 146:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18468)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep7.Evaluate(value, key, log, out message);
                        }

                        state = 28;
                        break;

                    case 147:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18493)).GetHashCode();
                        state = 30;
                        break;

                    case 148:
                        state = dsjpgh.lkbdvi(100);
                        break;

                    case 149:
                        // The result depends only on the lookup at index 1 and ignores value,
                        // remainder and hash.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpgh.lkbdvi(639);
                        break;
                }
            }
        }
    }
}
