/*
 * Reduces the key and may forward it, with text and context, to hajiad.pqkaux. This can happen in
 * a first state loop, on a threshold test, or in a second loop, on the length of a hash string.
 * The first loop can also XOR the key with a table value before moving on. When no forward
 * happens, result receives the key through a looked-up format string, and the method returns
 * whether hajikz.qwgphv(1) is nonzero. The cases in each loop are picked by XORing the state with
 * a fixed mask.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiac
    {
        internal static bool bcwfrc(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            // After this line the key is strictly less than the table modulus, which bounds every
            // value compared below.
            key %= (ulong)hajikz.qwgphv(180);
            int state = hajikz.qwgphv(13);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(1072);
                switch (state)
                {
                    case 105:
                        // This remainder test is the only way out of the first loop that leaves
                        // the key unchanged and stays in this method.
                        if (key % (ulong)hajikz.qwgphv(182) >= (ulong)hajikz.qwgphv(18))
                        {
                            searching = false;
                            break;
                        }
                        state = 2;
                        break;
                    case 106:
                        if (key >= (ulong)hajikz.qwgphv(181))
                        {
                            return hajiad.pqkaux(key, text, context, out result);
                        }
                        // The next state is itself a table value, so the following label is that
                        // value XOR the mask at 450.
                        state = hajikz.qwgphv(15);
                        break;
                    case 107:
                        state = 5;
                        break;
                    case 108:
                        key ^= (ulong)hajikz.qwgphv(183);
                        searching = false;
                        break;
                    default:
                        state = hajikz.qwgphv(13);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(184);
            int step = hajikz.qwgphv(3);
            while (true)
            {
                step ^= hajikz.qwgphv(513);
                switch (step)
                {
                    case 116:
                        // Forwarding from this second loop hands on a key that may already have
                        // been XORed in the first loop.
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43989)))) >= hajikz.qwgphv(3))
                        {
                            return hajiad.pqkaux(key, text, context, out result);
                        }
                        step = 1;
                        break;
                    case 117:
                        // string.Format places the key wherever the looked-up format string puts
                        // its first placeholder; the result is not null once this runs.
                        result = string.Format(hajiky.qwgphs(43948), key);
                        step = 2;
                        break;
                    case 118:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 13;
                        break;
                    case 119:
                        hash = remainder.ToString(hajiky.qwgphs(43911)).GetHashCode();
                        step = 0;
                        break;
                    case 120:
                        step = 12;
                        break;
                    case 121:
                        // Reaching here means neither forward fired, and the answer is the table
                        // value at index 1 tested against zero.
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(3);
                        break;
                }
            }
        }
    }
}
