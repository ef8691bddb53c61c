using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep12
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // The modulus bounds value below the looked-up divisor. A zero divisor throws
            // DivideByZeroException before any state logic runs.
            value %= (ulong)dsjpgh.lkbdvi(692);

            bool mask = false;
            bool resolved = false;
            int state = dsjpgh.lkbdvi(1072);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(66);

                switch (state)
                {
                    case 149:
                        if (value >= (ulong)dsjpgh.lkbdvi(693))
                        {
                            // Forwarding replaces message with whatever the callee writes, since
                            // the same out parameter is passed through.
                            return dsjozh.ihtvji(value, key, log, out message);
                        }

                        state = 24;
                        break;

                    case 150:
                        state = 25;
                        break;

                    case 151:
                        // The residue is taken against a different divisor than the one at the
                        // top. A minimum of zero passes every value.
                        if (value % (ulong)dsjpgh.lkbdvi(87) >= (ulong)dsjpgh.lkbdvi(18))
                        {
                            resolved = true;
                            break;
                        }

                        state = 23;
                        break;

                    case 152:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpgh.lkbdvi(1072);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(694);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(622);
            state = dsjpgh.lkbdvi(3);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(66);

                switch (state)
                {
                    case 137:
                        // This relies on message having been set by the Format case, because a
                        // null message would throw NullReferenceException here.
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = dsjpgh.lkbdvi(0);
                        break;

                    case 138:
                        message = string.Format(dsjpgg.lkbdvf(18536), value);
                        state = 6;
                        break;

                    case 139:
                        state = 4;
                        break;

                    case 140:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18549)).GetHashCode();
                        state = 2;
                        break;

                    case 141:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18572)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return dsjozh.ihtvji(value, key, log, out message);
                        }

                        state = 5;
                        break;

                    case 142:
                        // The result is only whether the lookup at index 1 is nonzero, and nothing
                        // from value feeds it.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpgh.lkbdvi(3);
                        break;
                }
            }
        }
    }
}
