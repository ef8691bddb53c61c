using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class GuardStep10
    {
        internal static bool Evaluate(ulong value, string key, dsjpek log, out string message)
        {
            int hash = default;
            message = null;
            value %= (ulong)dsjpgh.lkbdvi(682);

            bool mask = false;
            bool resolved = false;
            // Default restores this start value, so a state that matches no case restarts the
            // sequence instead of leaving the loop.
            int state = dsjpdj.paagiq(85);

            while (!resolved)
            {
                state ^= dsjpgh.lkbdvi(427);

                switch (state)
                {
                    case -148:
                        if (value % (ulong)dsjpgh.lkbdvi(684) >= (ulong)dsjpgh.lkbdvi(4))
                        {
                            resolved = true;
                            break;
                        }

                        state = dsjpfb.lltonx(86);
                        break;

                    case -147:
                        if (value >= (ulong)dsjpgh.lkbdvi(683))
                        {
                            return GuardStep11.Evaluate(value, key, log, out message);
                        }

                        state = -27;
                        break;

                    case -146:
                        state = -25;
                        break;

                    case -145:
                        mask = true;
                        resolved = true;
                        break;

                    default:
                        state = dsjpdj.paagiq(85);
                        break;
                }
            }

            if (mask)
            {
                // This is reached only when the mask case ended the loop. The XOR can lift value
                // back above the divisor from the top, which is why remainder takes a fresh
                // modulus next.
                value ^= (ulong)dsjpgh.lkbdvi(685);
            }

            ulong remainder = value % (ulong)dsjpgh.lkbdvi(686);
            state = dsjpdj.paagiq(75);

            while (true)
            {
                state ^= dsjpgh.lkbdvi(1092);

                switch (state)
                {
                    case -143:
                        message = string.Format(dsjpgg.lkbdvf(18931), value);
                        state = dsjpdj.paagiq(79);
                        break;

                    case -142:
                        message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
                        state = -6;
                        break;

                    case -141:
                        if (string.Concat(hash.ToString(), dsjpgg.lkbdvf(18434)).ToArray().Count() >= dsjpgh.lkbdvi(3))
                        {
                            return GuardStep11.Evaluate(value, key, log, out message);
                        }

                        state = -3;
                        break;

                    case -140:
                        state = -8;
                        break;

                    case -139:
                        // hash depends on remainder's text in the looked-up format. On runtimes
                        // that randomize string hashing it differs between processes, so the
                        // length test can vary from run to run.
                        hash = remainder.ToString(dsjpgg.lkbdvf(18474)).GetHashCode();
                        state = -1;
                        break;

                    case -138:
                        // The result depends only on whether the lookup at index 1 is nonzero, not
                        // on value, key or hash.
                        return dsjpgh.lkbdvi(1) != 0;

                    default:
                        state = dsjpdj.paagiq(75);
                        break;
                }
            }
        }
    }
}
