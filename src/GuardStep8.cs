using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep8
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // The rest of the method sees only this residue. A divisor of zero throws
            // DivideByZeroException here.
            value %= (ulong)dsjpgh.lkbdvi(674);

            bool mask = false;
            bool resolved = false;
            int state = dsjpdj.paagiq(82);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(427);

                switch (state)
                {
                    case -144:
                        state = -7;
                        break;

                    case -143:
                        // A threshold at or above the divisor used at the top can never be met,
                        // because value was already reduced.
                        if (value >= (ulong)dsjpgh.lkbdvi(675))
                        {
                            return GuardStep9.Evaluate(value, key, log, out message);
                        }

                        state = dsjpdj.paagiq(83);
                        break;

                    case -142:
                        if (value % (ulong)dsjpgh.lkbdvi(659) >= (ulong)dsjpgh.lkbdvi(3))
                        {
                            resolved = true;
                            break;
                        }

                        state = -6;
                        break;

                    case -141:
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
                value ^= (ulong)dsjpgh.lkbdvi(676);
            }

            // The modulus is applied after any mask XOR, so masking changes remainder and
            // therefore hash.
            ulong remainder = value % (ulong)dsjpgh.lkbdvi(6);
            state = dsjpgh.lkbdvi(128);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1086);

                switch (state)
                {
                    case 147:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = 31;
                        break;

                    case 148:
                        state = 19;
                        break;

                    case 149:
                        hash = remainder.ToString(dsjpgg.lkbdvf(18555)).GetHashCode();
                        state = 17;
                        break;

                    case 150:
                        // The int's text is 1 to 11 characters long (0 gives one, -2147483648
                        // gives eleven), plus the suffix length.
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18551)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep9.Evaluate(value, key, log, out message);
                        }

                        state = 16;
                        break;

                    case 151:
                        message = string.Format(dsjpgg.lkbdvf(18565), value);
                        state = 20;
                        break;

                    case 152:
                        // The return depends only on whether the lookup at index 1 is nonzero.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpgh.lkbdvi(128);
                        break;
                }
            }
        }
    }
}
