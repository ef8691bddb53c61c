/*
 * Applies the shared chain pattern with its own lookup indexes. It reduces the key, then
 * dispatches on a state that is XORed with a mask each pass. The key is either passed to
 * hajiab.msmadt, possibly XORed, or left as it is. A later loop hashes a remainder of the key and
 * compares a string length with a threshold to decide on a second forward. If nothing forwards,
 * result is set from a format string and the return value comes from hajikz.qwgphv(1).
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiaa
    {
        internal static bool iscurx(ulong key, string text, hajijd context, out string result)
        {
            int hash = default(int);
            result = null;
            // The modulus comes from the table, and a zero entry would make the % operator throw
            // DivideByZeroException.
            key %= (ulong)hajikz.qwgphv(170);
            int state = hajikj.qwenjh(105);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(569);
                switch (state)
                {
                    case -110:
                        state = -32;
                        break;
                    case -109:
                        // This threshold test runs on the reduced key, so it can only pass if the
                        // threshold is below the modulus used above.
                        if (key >= (ulong)hajikz.qwgphv(171))
                        {
                            return hajiab.msmadt(key, text, context, out result);
                        }
                        state = -26;
                        break;
                    case -108:
                        if (key % (ulong)hajikz.qwgphv(172) >= (ulong)hajikz.qwgphv(16))
                        {
                            searching = false;
                            break;
                        }
                        state = -25;
                        break;
                    case -107:
                        // Altering the key here changes what the remainder, the forwarded call and
                        // string.Format all see.
                        key ^= (ulong)hajikz.qwgphv(173);
                        searching = false;
                        break;
                    default:
                        state = hajikj.qwenjh(105);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(174);
            int step = hajikj.qwenjh(114);
            while (true)
            {
                step ^= hajikz.qwgphv(1072);
                switch (step)
                {
                    case -102:
                        result = string.Format(hajiky.qwgphs(43965), key);
                        step = -13;
                        break;
                    case -101:
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43917)))) >= hajikz.qwgphv(3))
                        {
                            return hajiab.msmadt(key, text, context, out result);
                        }
                        step = -12;
                        break;
                    case -100:
                        // The format string from hajiky.qwgphs shapes the remainder's text before
                        // hashing, so different format strings give different hashes for the same
                        // remainder.
                        hash = remainder.ToString(hajiky.qwgphs(43909)).GetHashCode();
                        step = hajiip.tbtjrx(76);
                        break;
                    case -99:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = -15;
                        break;
                    case -98:
                        step = -16;
                        break;
                    case -97:
                        // The return is fixed by the table rather than by any input, and result is
                        // whatever the format case stored.
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikj.qwenjh(114);
                        break;
                }
            }
        }
    }
}
