using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep4
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // value ends up below this divisor, and a zero divisor throws DivideByZeroException.
            value %= (ulong)dsjpgh.lkbdvi(655);

            bool mask = false;
            bool resolved = false;
            int state = dsjpdj.paagiq(87);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(1087);

                switch (state)
                {
                    case -147:
                        if (value % (ulong)dsjpgh.lkbdvi(657) >= (ulong)dsjpgh.lkbdvi(4))
                        {
                            resolved = true;
                            break;
                        }

                        state = -31;
                        break;

                    case -146:
                        // A threshold not below the divisor applied at the top can never be met,
                        // because value was already reduced.
                        if (value >= (ulong)dsjpgh.lkbdvi(656))
                        {
                            return GuardStep5.Evaluate(value, key, log, out message);
                        }

                        state = dsjpdw.iutgvx(102);
                        break;

                    case -145:
                        state = -2;
                        break;

                    case -144:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpdj.paagiq(87);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(658);
            }

            // remainder uses the value after any mask XOR, so masking changes the hashed text.
            ulong remainder = value % (ulong)dsjpgh.lkbdvi(659);
            state = dsjpdj.paagiq(79);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1090);

                switch (state)
                {
                    case -141:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = -16;
                        break;

                    case -140:
                        state = -4;
                        break;

                    case -139:
                        message = string.Format(dsjpgg.lkbdvf(18876), value);
                        state = -5;
                        break;

                    case -138:
                        // On runtimes with randomized string hashing, hash and the length of its
                        // text can differ between processes.
                        hash = remainder.ToString(dsjpgg.lkbdvf(18895)).GetHashCode();
                        state = dsjpdj.paagiq(87);
                        break;

                    case -137:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18889)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep5.Evaluate(value, key, log, out message);
                        }

                        state = -3;
                        break;

                    case -136:
                        // The return ignores every computed value and depends only on the lookup
                        // at index 1 being nonzero.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpdj.paagiq(79);
                        break;
                }
            }
        }
    }
}
