using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep2
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // From here on value is strictly less than this divisor, unless the divisor is zero,
            // in which case this line throws.
            value %= (ulong)dsjpgh.lkbdvi(645);

            bool mask = false;
            bool resolved = false;
            int state = dsjpdj.paagiq(99);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(1086);

                switch (state)
                {
                    case -141:
                        // This compares the already reduced value, so a threshold at or above the
                        // divisor from the top can never pass.
                        if (value >= (ulong)dsjpgh.lkbdvi(646))
                        {
                            return GuardStep3.Evaluate(value, key, log, out message);
                        }

                        state = dsjpew.wtkpsx(111);
                        break;

                    case -140:
                        state = -13;
                        break;

                    case -139:
                        // With a minimum above the divisor's largest residue, this break never
                        // fires and the loop must end through mask or forwarding.
                        if (value % (ulong)dsjpgh.lkbdvi(647) >= (ulong)dsjpgh.lkbdvi(17))
                        {
                            resolved = true;
                            break;
                        }

                        state = -15;
                        break;

                    case -138:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpdj.paagiq(99);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(648);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(649);
            state = dsjpdj.paagiq(83);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(427);

                switch (state)
                {
                    case -142:
                        // A format string that ulong.ToString rejects would raise FormatException
                        // here.
                        hash = remainder.ToString(dsjpgg.lkbdvf(18759)).GetHashCode();
                        state = -6;
                        break;

                    case -141:
                        // The concatenated length is the digits and sign of hash plus the suffix
                        // length. For example, hash 0 contributes a single character.
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18753)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep3.Evaluate(value, key, log, out message);
                        }

                        state = dsjpdj.paagiq(87);
                        break;

                    case -140:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = -2;
                        break;

                    case -139:
                        state = -4;
                        break;

                    case -138:
                        message = string.Format(dsjpgg.lkbdvf(18782), value);
                        state = -3;
                        break;

                    case -137:
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpdj.paagiq(83);
                        break;
                }
            }
        }
    }
}
