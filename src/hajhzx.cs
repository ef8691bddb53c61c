/*
 * Passes a 64-bit key through two switch-driven state loops. It either forwards the reduced key,
 * together with the untouched text and context, to hajhzy.wpvcwd and returns that call's answer,
 * or it formats the key into result and returns whether hajikz.qwgphv(1) is nonzero. Thresholds,
 * moduli, masks and format strings come from hajikz.qwgphv, hajikj.qwenjh and hajiky.qwgphs, so
 * which branch runs depends on those tables. The first loop may alter the key, and the second
 * hashes a remainder of it.
 */
using System;
using System.Linq;


namespace Iron.WebScraper.Extensions
{
    internal static class hajhzx
    {
        internal static bool nnpxib(ulong key, string text, hajijd context, out string result)
        {
            int hash = default(int);
            result = null;
            // Every later test sees only this remainder, so from here the key is smaller than the
            // looked-up modulus.
            key %= (ulong)hajikz.qwgphv(157);
            int state = hajikj.qwenjh(114);
            bool searching = true;
            while (searching)
            {
                // The mask is applied before each dispatch, so a literal stored by a case, such as
                // -13, selects the label -13 XOR the mask on the next pass rather than -13 itself.
                state ^= hajikz.qwgphv(412);
                switch (state)
                {
                    case -102:
                        state = -13;
                        break;
                    case -101:
                        if (key >= (ulong)hajikz.qwgphv(158))
                        {
                            return hajhzy.wpvcwd(key, text, context, out result);
                        }
                        state = -11;
                        break;
                    case -100:
                        if (key % (ulong)hajikz.qwgphv(159) >= (ulong)hajikz.qwgphv(16))
                        {
                            searching = false;
                            break;
                        }
                        state = hajiip.tbtjrx(90);
                        break;
                    case -99:
                        // After this XOR the changed key is the one used for the remainder, the
                        // forwarded call and the formatted result.
                        key ^= (ulong)hajikz.qwgphv(160);
                        searching = false;
                        break;
                    default:
                        state = hajikj.qwenjh(114);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(38);
            int step = hajikz.qwgphv(4);
            while (true)
            {
                step ^= hajikz.qwgphv(513);
                switch (step)
                {
                    case 115:
                        step = 7;
                        break;
                    case 116:
                        // Count over ToArray is simply the string length: a hash of -5 gives "-5",
                        // two characters, plus the length of the looked-up suffix.
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(44010)))) >= hajikz.qwgphv(3))
                        {
                            return hajhzy.wpvcwd(key, text, context, out result);
                        }
                        step = 1;
                        break;
                    case 117:
                        result = string.Format(hajiky.qwgphs(44001), key);
                        step = 3;
                        break;
                    case 118:
                        hash = remainder.ToString(hajiky.qwgphs(44018)).GetHashCode();
                        step = 0;
                        break;
                    case 119:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 12;
                        break;
                    case 120:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(4);
                        break;
                }
            }
        }
    }
}
