/*
 * Takes the key from hajiaf.oafbiz and may pass it, with text and context unread, to
 * hajiah.ueehif. A first state loop reduces the key and checks it against a threshold and a
 * remainder limit, and it may XOR the key. A second loop, whose start and one transition come from
 * hajikz.qwgphv, formats the key into result, hashes a remainder, and may forward on a length
 * test. Otherwise the method returns whether hajikz.qwgphv(1) is nonzero.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiag
    {
        internal static bool oquybu(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            // Reduction comes first, so the threshold and remainder tests below operate on a value
            // smaller than this modulus.
            key %= (ulong)hajikz.qwgphv(199);
            int state = hajikj.qwenjh(102);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(569);
                switch (state)
                {
                    case -104:
                        state = -22;
                        break;
                    case -103:
                        // Forwarding ends this method at once; the key passed on is the reduced,
                        // un-XORed key.
                        if (key >= (ulong)hajikz.qwgphv(200))
                        {
                            return hajiah.ueehif(key, text, context, out result);
                        }
                        state = -24;
                        break;
                    case -102:
                        if (key % (ulong)hajikz.qwgphv(201) >= (ulong)hajikz.qwgphv(16))
                        {
                            searching = false;
                            break;
                        }
                        state = -23;
                        break;
                    case -101:
                        // The key is altered only on this path, and the loop then ends, so the
                        // second loop works from the XORed key.
                        key ^= (ulong)hajikz.qwgphv(202);
                        searching = false;
                        break;
                    default:
                        state = hajikj.qwenjh(102);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(203);
            int step = hajikz.qwgphv(1069);
            while (true)
            {
                step ^= hajikz.qwgphv(412);
                switch (step)
                {
                    case 115:
                        hash = remainder.ToString(hajiky.qwgphs(43854)).GetHashCode();
                        // The following state is a table value that the mask at 828 transforms
                        // before it is matched against a label.
                        step = hajikz.qwgphv(461);
                        break;
                    case 116:
                        // For example, a hash of -100 yields "-100", four characters, which are
                        // added to the suffix length before comparison with hajikz.qwgphv(3).
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43848)))) >= hajikz.qwgphv(3))
                        {
                            return hajiah.ueehif(key, text, context, out result);
                        }
                        step = 31;
                        break;
                    case 117:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 17;
                        break;
                    case 118:
                        result = string.Format(hajiky.qwgphs(43847), key);
                        step = 28;
                        break;
                    case 119:
                        step = 30;
                        break;
                    case 120:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(1069);
                        break;
                }
            }
        }
    }
}
