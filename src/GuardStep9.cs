using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep9
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // From here value is strictly below the divisor, and a zero divisor makes this line
            // throw.
            value %= (ulong)dsjpgh.lkbdvi(677);

            bool mask = false;
            bool resolved = false;
            int state = dsjpgh.lkbdvi(1);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(71);

                switch (state)
                {
                    case 141:
                        state = 3;
                        break;

                    case 142:
                        if (value >= (ulong)dsjpgh.lkbdvi(678))
                        {
                            return GuardStep10.Evaluate(value, key, log, out message);
                        }

                        state = dsjpgh.lkbdvi(0);
                        break;

                    case 143:
                        // The loop ends without mask once the residue reaches the minimum. A zero
                        // minimum makes that immediate.
                        if (value % (ulong)dsjpgh.lkbdvi(679) >= (ulong)dsjpgh.lkbdvi(2))
                        {
                            resolved = true;
                            break;
                        }

                        state = 30;
                        break;

                    case 144:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpgh.lkbdvi(1);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(680);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(681);
            state = dsjpdj.paagiq(82);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1090);

                switch (state)
                {
                    case -146:
                        // hash.ToString() contributes 1 to 11 characters. For example, hash 0
                        // yields "0" before the suffix is joined.
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18599)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep10.Evaluate(value, key, log, out message);
                        }

                        state = -7;
                        break;

                    case -145:
                        state = -25;
                        break;

                    case -144:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18622)).GetHashCode();
                        state = -26;
                        break;

                    case -143:
                        message = string.Format(dsjpgg.lkbdvf(18609), value);
                        state = -6;
                        break;

                    case -142:
                        // This depends on message having been set by the Format case, because it
                        // throws NullReferenceException while message is still null.
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = dsjpdj.paagiq(83);
                        break;

                    case -141:
                        // value, hash and message do not influence this return. Only the lookup at
                        // index 1 does.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpdj.paagiq(82);
                        break;
                }
            }
        }
    }
}
