using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep5
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // After this line value is below the divisor, and a divisor of zero throws
            // DivideByZeroException.
            value %= (ulong)dsjpgh.lkbdvi(660);

            bool mask = false;
            bool resolved = false;
            int state = dsjpew.wtkpsx(116);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(1092);

                switch (state)
                {
                    case -148:
                        if (value >= (ulong)dsjpgh.lkbdvi(661))
                        {
                            return GuardStep6.Evaluate(value, key, log, out message);
                        }

                        state = -30;
                        break;

                    case -147:
                        state = dsjpew.wtkpsx(118);
                        break;

                    case -146:
                        // If the minimum is at least the residue divisor, this break never happens
                        // and only the mask or forward cases can end the loop.
                        if (value % (ulong)dsjpgh.lkbdvi(662) >= (ulong)dsjpgh.lkbdvi(13))
                        {
                            resolved = true;
                            break;
                        }

                        state = -29;
                        break;

                    case -145:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpew.wtkpsx(116);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(663);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(664);
            state = dsjpdw.iutgvx(100);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(427);

                switch (state)
                {
                    case -141:
                        // An invalid format string from the lookup would make ulong.ToString throw
                        // FormatException.
                        hash = remainder.ToString(dsjpgg.lkbdvf(18920)).GetHashCode();
                        state = -2;
                        break;

                    case -140:
                        message = string.Format(dsjpgg.lkbdvf(18922), value);
                        state = -4;
                        break;

                    case -139:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = -15;
                        break;

                    case -138:
                        state = dsjpdj.paagiq(87);
                        break;

                    case -137:
                        // Example: hash 0 gives "0", one character, and the suffix adds its
                        // length. A negative hash adds a minus sign to the count.
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18938)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep6.Evaluate(value, key, log, out message);
                        }

                        state = -3;
                        break;

                    case -136:
                        // Only the lookup at index 1, tested against zero, decides this return.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpdw.iutgvx(100);
                        break;
                }
            }
        }
    }
}
