/*
 * Runs the same two-stage key check as hajhzx.nnpxib, but with its own table entries. The key is
 * reduced and possibly XORed, then a remainder of it is hashed. At either stage the method may
 * hand the key, text and context on to hajhzz.iowpng and return that result. Otherwise result gets
 * the key formatted through a string from hajiky.qwgphs, and the method returns whether
 * hajikz.qwgphv(1) is nonzero. text and context are never read here.
 */
using System;
using System.Linq;


namespace Iron.WebScraper.Extensions
{
    internal static class hajhzy
    {
        internal static bool wpvcwd(ulong key, string text, hajijd context, out string result)
        {
            int hash = default(int);
            result = null;
            key %= (ulong)hajikz.qwgphv(161);
            int state = hajikj.qwenjh(102);
            bool searching = true;
            while (searching)
            {
                // The state starts from a looked-up value and is XORed on every pass; the default
                // case puts back that start value, so an unmatched state repeats the same
                // sequence.
                state ^= hajikz.qwgphv(179);
                switch (state)
                {
                    case -116:
                        // On forwarding, the callee's bool is returned as is and the callee is
                        // left to assign result.
                        if (key >= (ulong)hajikz.qwgphv(162))
                        {
                            return hajhzz.iowpng(key, text, context, out result);
                        }
                        state = hajikj.qwenjh(113);
                        break;
                    case -115:
                        state = -22;
                        break;
                    case -114:
                        if (key % (ulong)hajikz.qwgphv(163) >= (ulong)hajikz.qwgphv(13))
                        {
                            searching = false;
                            break;
                        }
                        state = -24;
                        break;
                    case -113:
                        key ^= (ulong)hajikz.qwgphv(164);
                        searching = false;
                        break;
                    default:
                        state = hajikj.qwenjh(102);
                        break;
                }
            }
            // This remainder feeds only the hash below; the formatted result uses the key itself.
            ulong remainder = key % (ulong)hajikz.qwgphv(165);
            int step = hajikz.qwgphv(15);
            while (true)
            {
                step ^= hajikz.qwgphv(871);
                switch (step)
                {
                    case 103:
                        result = string.Format(hajiky.qwgphs(43521), key);
                        step = 4;
                        break;
                    case 104:
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43537)))) >= hajikz.qwgphv(3))
                        {
                            return hajhzz.iowpng(key, text, context, out result);
                        }
                        step = 10;
                        break;
                    case 105:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = hajikz.qwgphv(0);
                        break;
                    case 106:
                        // hash holds zero until this case runs, so a length check reached earlier
                        // would read "0". On .NET Core string hash codes are randomized per
                        // process, so this value can change between runs.
                        hash = remainder.ToString(hajiky.qwgphs(44008)).GetHashCode();
                        step = 5;
                        break;
                    case 107:
                        step = 6;
                        break;
                    case 108:
                        // The success flag does not depend on the key; it is the table value at
                        // index 1 compared with zero.
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(15);
                        break;
                }
            }
        }
    }
}
