/*
 * Continues the chain that hajhzy.wpvcwd forwards into. It reduces the key by a table modulus,
 * then runs a state loop that can forward to hajiaa.iscurx, stop with the key unchanged, or XOR
 * the key and stop. A second loop hashes a remainder of the key and may forward again. If neither
 * forward fires, the key is formatted into result and the method returns whether hajikz.qwgphv(1)
 * is nonzero.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajhzz
    {
        internal static bool iowpng(ulong key, string text, hajijd context, out string result)
        {
            int hash = default(int);
            result = null;
            key %= (ulong)hajikz.qwgphv(166);
            // A state that matches no label after the XOR is reset to this start value by the
            // default case.
            int state = hajikz.qwgphv(0);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(1068);
                switch (state)
                {
                    case 109:
                        // Leaving the loop here keeps the key as reduced; the case that XORs the
                        // key is the other exit that stays in this method.
                        if (key % (ulong)hajikz.qwgphv(168) >= (ulong)hajikz.qwgphv(15))
                        {
                            searching = false;
                            break;
                        }
                        state = 31;
                        break;
                    case 110:
                        if (key >= (ulong)hajikz.qwgphv(167))
                        {
                            return hajiaa.iscurx(key, text, context, out result);
                        }
                        state = 2;
                        break;
                    case 111:
                        state = hajikz.qwgphv(1);
                        break;
                    case 112:
                        key ^= (ulong)hajikz.qwgphv(169);
                        searching = false;
                        break;
                    default:
                        state = hajikz.qwgphv(0);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(37);
            int step = hajikz.qwgphv(3);
            while (true)
            {
                // Literals assigned in this loop, such as 14 or 1, are pre-mask values: the label
                // reached next is that literal XOR hajikz.qwgphv(412).
                step ^= hajikz.qwgphv(412);
                switch (step)
                {
                    case 103:
                        step = 14;
                        break;
                    case 104:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = hajikz.qwgphv(14);
                        break;
                    case 105:
                        result = string.Format(hajiky.qwgphs(43980), key);
                        step = 1;
                        break;
                    case 106:
                        hash = remainder.ToString(hajiky.qwgphs(43996)).GetHashCode();
                        step = 2;
                        break;
                    case 107:
                        // The counted text is the hash digits, with a minus sign if negative,
                        // followed by a looked-up suffix; a hash of 1234 contributes four
                        // characters.
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43998)))) >= hajikz.qwgphv(3))
                        {
                            return hajiaa.iscurx(key, text, context, out result);
                        }
                        step = 0;
                        break;
                    case 108:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(3);
                        break;
                }
            }
        }
    }
}
