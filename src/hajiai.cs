/*
 * Tests the key handed on by hajiah.ueehif and may forward it, with text and context unread, to
 * hajiaj.afngmj. The key is first reduced by a table modulus. A state loop then compares it with a
 * threshold and a remainder bound, and may XOR it with a table value. A second loop hashes a
 * remainder of the key, and if the hash text reaches a length threshold it forwards. Otherwise it
 * formats the key into result and returns whether hajikz.qwgphv(1) is nonzero.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiai
    {
        internal static bool qomiww(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            key %= (ulong)hajikz.qwgphv(209);
            // The start value comes from hajikj.qwenjh(108), and after the XOR with
            // hajikz.qwgphv(569) it must match a label from -113 to -110, or the default resets
            // it.
            int state = hajikj.qwenjh(108);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(569);
                switch (state)
                {
                    case -113:
                        if (key % (ulong)hajikz.qwgphv(211) >= (ulong)hajikz.qwgphv(38))
                        {
                            searching = false;
                            break;
                        }
                        state = -32;
                        break;
                    case -112:
                        state = -30;
                        break;
                    case -111:
                        // The threshold test comes after the remainder test in label order, but
                        // which runs first depends on the start value and the mask.
                        if (key >= (ulong)hajikz.qwgphv(210))
                        {
                            return hajiaj.afngmj(key, text, context, out result);
                        }
                        state = -3;
                        break;
                    case -110:
                        // The XOR uses table entry 212; afterwards the loop ends and the second
                        // loop uses the changed key.
                        key ^= (ulong)hajikz.qwgphv(212);
                        searching = false;
                        break;
                    default:
                        state = hajikj.qwenjh(108);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(213);
            int step = hajikz.qwgphv(13);
            while (true)
            {
                step ^= hajikz.qwgphv(471);
                switch (step)
                {
                    case 103:
                        // The counted length is the hash's decimal digits, plus a minus sign if
                        // negative, plus the suffix; a hash of 7 contributes one character.
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43804)))) >= hajikz.qwgphv(3))
                        {
                            return hajiaj.afngmj(key, text, context, out result);
                        }
                        step = 7;
                        break;
                    case 104:
                        hash = remainder.ToString(hajiky.qwgphs(43803)).GetHashCode();
                        step = 11;
                        break;
                    case 105:
                        step = hajikz.qwgphv(14);
                        break;
                    case 106:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 0;
                        break;
                    case 107:
                        result = string.Format(hajiky.qwgphs(43797), key);
                        step = 6;
                        break;
                    case 108:
                        // Only the table value decides this return; the key affects result, not
                        // the bool.
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(13);
                        break;
                }
            }
        }
    }
}
