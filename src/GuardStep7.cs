using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep7
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            // value is below this divisor afterwards. A zero divisor throws DivideByZeroException.
            value %= (ulong)dsjpgh.lkbdvi(669);

            bool mask = false;
            bool resolved = false;
            int state = dsjpfo.tpinwf(127);

            while (!resolved)
            {
                // The case chosen is the current state XOR this lookup, so each assignment below
                // names the next case only indirectly.
                state ^= dsjpgh.lkbdvi(1089);

                switch (state)
                {
                    case -147:
                        state = -32;
                        break;

                    case -146:
                        // If the minimum is not smaller than the residue divisor, this exit is
                        // never taken.
                        if (value % (ulong)dsjpgh.lkbdvi(671) >= (ulong)dsjpgh.lkbdvi(37))
                        {
                            resolved = true;
                            break;
                        }

                        state = -3;
                        break;

                    case -145:
                        if (value >= (ulong)dsjpgh.lkbdvi(670))
                        {
                            return GuardStep8.Evaluate(value, key, log, out message);
                        }

                        state = dsjpfb.lltonx(81);
                        break;

                    case -144:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpfo.tpinwf(127);
                        break;
                }
            }

            if (mask)
            {
                value ^= (ulong)dsjpgh.lkbdvi(672);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(673);
            state = dsjpgh.lkbdvi(36);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1088);

                switch (state)
                {
                    case 148:
                        message = string.Format(dsjpgg.lkbdvf(18511), value);
                        state = dsjpgh.lkbdvi(3);
                        break;

                    case 149:
                        state = 0;
                        break;

                    case 150:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = 12;
                        break;

                    case 151:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18520)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep8.Evaluate(value, key, log, out message);
                        }

                        state = 1;
                        break;

                    case 152:
                        // On runtimes that randomize string hashing, hash, and with it the length
                        // tested next, may change between runs.
                        hash = remainder.ToString(dsjpgg.lkbdvf(18542)).GetHashCode();
                        state = 2;
                        break;

                    case 153:
                        // Returns whether the lookup at index 1 is nonzero, regardless of
                        // everything computed above.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpgh.lkbdvi(36);
                        break;
                }
            }
        }
    }
}
