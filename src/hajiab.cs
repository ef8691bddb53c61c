/*
 * Sixth step of the key chain, forwarding to hajiac.bcwfrc. It first reduces the key by a table
 * modulus. A state loop then either forwards, ends with the key unchanged, or XORs the key with a
 * table value and ends. A second loop formats the key into result, hashes a remainder of the key,
 * and may still forward if the hash text is long enough. Otherwise it returns whether
 * hajikz.qwgphv(1) is nonzero, leaving text and context unread.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiab
    {
        internal static bool msmadt(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            key %= (ulong)hajikz.qwgphv(175);
            // The start value and the mask at 364 together decide the first label reached; the
            // cases themselves are labelled 107–110.
            int state = hajikz.qwgphv(13);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(1068);
                switch (state)
                {
                    case 107:
                        if (key >= (ulong)hajikz.qwgphv(176))
                        {
                            return hajiac.bcwfrc(key, text, context, out result);
                        }
                        state = 2;
                        break;
                    case 108:
                        state = 3;
                        break;
                    case 109:
                        // The key is compared by its remainder against a second table entry; if
                        // the remainder is large enough the loop ends with the key untouched.
                        if (key % (ulong)hajikz.qwgphv(177) >= (ulong)hajikz.qwgphv(4))
                        {
                            searching = false;
                            break;
                        }
                        state = 1;
                        break;
                    case 110:
                        // Table index 178 is also used by hajiad.pqkaux for its key XOR, so
                        // changing that entry affects both methods.
                        key ^= (ulong)hajikz.qwgphv(178);
                        searching = false;
                        break;
                    default:
                        state = hajikz.qwgphv(13);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(179);
            int step = hajikz.qwgphv(640);
            while (true)
            {
                step ^= hajikz.qwgphv(543);
                switch (step)
                {
                    case 109:
                        // The count treats hash as decimal text, so it ranges from 1 character for
                        // 0 up to 11 for int.MinValue, before the suffix is added.
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43905)))) >= hajikz.qwgphv(3))
                        {
                            return hajiac.bcwfrc(key, text, context, out result);
                        }
                        step = 1;
                        break;
                    case 110:
                        // The hash is an int from string.GetHashCode, which on .NET Core varies
                        // from one process to the next.
                        hash = remainder.ToString(hajiky.qwgphs(43928)).GetHashCode();
                        step = 28;
                        break;
                    case 111:
                        step = 30;
                        break;
                    case 112:
                        result = string.Format(hajiky.qwgphs(43930), key);
                        step = 0;
                        break;
                    case 113:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 3;
                        break;
                    case 114:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(640);
                        break;
                }
            }
        }
    }
}
