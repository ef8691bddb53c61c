using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep11
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            value %= (ulong)dsjpgh.lkbdvi(687);

            bool mask = false;
            bool resolved = false;
            int state = dsjpdj.paagiq(90);

            while (!resolved)
            {
                // The loop always switches on the XORed value, so each assignment inside a case
                // only takes effect as that assignment XOR this lookup on the next pass.
                state ^= dsjpgh.lkbdvi(427);

                switch (state)
                {
                    case -148:
                        state = -27;
                        break;

                    case -147:
                        // The secondary divisor and minimum come from separate lookups. If the
                        // minimum is not below that divisor, this break can never fire.
                        if (value % (ulong)dsjpgh.lkbdvi(689) >= (ulong)dsjpgh.lkbdvi(17))
                        {
                            resolved = true;
                            break;
                        }

                        state = dsjpfb.lltonx(86);
                        break;

                    case -146:
                        if (value >= (ulong)dsjpgh.lkbdvi(688))
                        {
                            return GuardStep12.Evaluate(value, key, log, out message);
                        }

                        state = -28;
                        break;

                    case -145:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpdj.paagiq(90);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(690);
            }

            // remainder is taken after any mask XOR, so the mask changes which text is hashed
            // below.
            ulong remainder = value % (ulong)dsjpgh.lkbdvi(691);
            state = dsjpfo.tpinwf(117);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(66);

                switch (state)
                {
                    case -135:
                        state = dsjpew.wtkpsx(101);
                        break;

                    case -134:
                        message = string.Format(dsjpgg.lkbdvf(18495), value);
                        state = -12;
                        break;

                    case -133:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = -15;
                        break;

                    case -132:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18526)).GetHashCode();
                        state = -14;
                        break;

                    case -131:
                        // hash.ToString() gives from 1 character (for 0) up to 11 (for
                        // -2147483648). The looked-up suffix adds its own length to that before
                        // the compare.
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18513)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep12.Evaluate(value, key, log, out message);
                        }

                        state = -11;
                        break;

                    case -130:
                        // The return ignores value, hash and message and depends only on the
                        // lookup at index 1.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpfo.tpinwf(117);
                        break;
                }
            }
        }
    }
}
