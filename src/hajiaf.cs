/*
 * Carries the key chain from hajiae.muybxn on to hajiag.oquybu. Its first loop starts from
 * IronWebScraper.ScrapedData.yrgoir(115). A label in that loop can jump to a state from
 * hajijz.melcul, and the second loop starts from hajijz.melcul(73). The key is reduced, tested
 * against a threshold and a remainder bound, and possibly XORed. It is then hashed through a
 * remainder, and the hash may trigger a forward. Without a forward, result holds the formatted key
 * and the return value is hajikz.qwgphv(1) != 0.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiaf
    {
        internal static bool oafbiz(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            key %= (ulong)hajikz.qwgphv(194);
            // The start state comes from another class's lookup, so changing that method's table
            // shifts which label this loop hits first.
            int state = IronWebScraper.ScrapedData.yrgoir(115);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(513);
                switch (state)
                {
                    case -115:
                        state = -7;
                        break;
                    case -114:
                        // A key large enough after reduction is forwarded without being XORed; the
                        // XOR case is reached only on another path.
                        if (key >= (ulong)hajikz.qwgphv(195))
                        {
                            return hajiag.oquybu(key, text, context, out result);
                        }
                        state = -5;
                        break;
                    case -113:
                        if (key % (ulong)hajikz.qwgphv(196) >= (ulong)hajikz.qwgphv(13))
                        {
                            searching = false;
                            break;
                        }
                        // This next state is looked up rather than literal, and the mask at 708 is
                        // applied to it before the next dispatch.
                        state = hajijz.melcul(77);
                        break;
                    case -112:
                        key ^= (ulong)hajikz.qwgphv(197);
                        searching = false;
                        break;
                    default:
                        state = IronWebScraper.ScrapedData.yrgoir(115);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(198);
            int step = hajijz.melcul(73);
            while (true)
            {
                step ^= hajikz.qwgphv(179);
                switch (step)
                {
                    case -115:
                        // The remainder is rendered with a looked-up format before hashing, so the
                        // hash depends on both the remainder and that format string.
                        hash = remainder.ToString(hajiky.qwgphs(43238)).GetHashCode();
                        step = hajiip.tbtjrx(96);
                        break;
                    case -114:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = -11;
                        break;
                    case -113:
                        step = -24;
                        break;
                    case -112:
                        result = string.Format(hajiky.qwgphs(43232), key);
                        step = -23;
                        break;
                    case -111:
                        // If the hash text plus suffix reaches the threshold, control leaves for
                        // hajiag.oquybu even though result may already hold the formatted key.
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43249)))) >= hajikz.qwgphv(3))
                        {
                            return hajiag.oquybu(key, text, context, out result);
                        }
                        step = -9;
                        break;
                    case -110:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajijz.melcul(73);
                        break;
                }
            }
        }
    }
}
