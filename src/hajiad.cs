/*
 * Continues the chain toward hajiae.muybxn, using the same pattern as its neighbours with its own
 * table indexes. The key is reduced, then a state loop tests it against a threshold and a
 * remainder bound. The loop may also XOR the key using the same table entry that hajiab.msmadt
 * uses. A second loop formats the key into result, hashes a remainder, and checks the hash text's
 * length. If no forward happens, it returns whether hajikz.qwgphv(1) is nonzero.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiad
    {
        internal static bool pqkaux(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            key %= (ulong)hajikz.qwgphv(185);
            // Both loops in this method XOR with the same mask, hajikz.qwgphv(1067), so their
            // literal next-state values are decoded the same way.
            int state = hajikz.qwgphv(2);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(1067);
                switch (state)
                {
                    case 106:
                        if (key % (ulong)hajikz.qwgphv(187) >= (ulong)hajikz.qwgphv(15))
                        {
                            searching = false;
                            break;
                        }
                        state = 7;
                        break;
                    case 107:
                        state = 1;
                        break;
                    case 108:
                        // A reduced key at or above this table threshold leaves immediately, and
                        // the callee's bool and result become this method's.
                        if (key >= (ulong)hajikz.qwgphv(186))
                        {
                            return hajiae.muybxn(key, text, context, out result);
                        }
                        state = 0;
                        break;
                    case 109:
                        key ^= (ulong)hajikz.qwgphv(178);
                        searching = false;
                        break;
                    default:
                        state = hajikz.qwgphv(2);
                        break;
                }
            }
            // The remainder is taken after any key XOR, so the XOR above can change which hash is
            // produced.
            ulong remainder = key % (ulong)hajikz.qwgphv(188);
            int step = hajikz.qwgphv(0);
            while (true)
            {
                step ^= hajikz.qwgphv(1067);
                switch (step)
                {
                    case 104:
                        // The check combines hash's text with a looked-up suffix; a hash of 42
                        // contributes two characters to the count compared against
                        // hajikz.qwgphv(3).
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43883)))) >= hajikz.qwgphv(3))
                        {
                            return hajiae.muybxn(key, text, context, out result);
                        }
                        step = 6;
                        break;
                    case 105:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 7;
                        break;
                    case 106:
                        step = hajikz.qwgphv(1);
                        break;
                    case 107:
                        hash = remainder.ToString(hajiky.qwgphs(43875)).GetHashCode();
                        step = 2;
                        break;
                    case 108:
                        result = string.Format(hajiky.qwgphs(43901), key);
                        step = 3;
                        break;
                    case 109:
                        // The bool is the table value at index 1 tested against zero, regardless
                        // of the key or the text argument.
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(0);
                        break;
                }
            }
        }
    }
}
