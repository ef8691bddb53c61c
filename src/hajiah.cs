/*
 * Forms the next step after hajiag.oquybu and may hand the key on to hajiai.qomiww. It reduces the
 * key by a table value, then loops on a state XORed with hajikz.qwgphv(569). In that loop it
 * forwards, stops, or XORs the key. A second loop hashes the key's remainder, may forward when the
 * hash text is long enough, and formats the key into result. Unless a forward happens, the return
 * value is hajikz.qwgphv(1) compared with zero, whatever the inputs.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiah
    {
        internal static bool ueehif(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            key %= (ulong)hajikz.qwgphv(204);
            // The first loop uses the same mask as hajiaa.iscurx and hajiag.oquybu, and its start
            // value comes from hajikj.qwenjh(112).
            int state = hajikj.qwenjh(112);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(569);
                switch (state)
                {
                    case -105:
                        if (key >= (ulong)hajikz.qwgphv(205))
                        {
                            return hajiai.qomiww(key, text, context, out result);
                        }
                        state = -21;
                        break;
                    case -104:
                        state = -22;
                        break;
                    case -103:
                        // If the remainder of the key by one table value reaches another, the loop
                        // ends here with the key still as reduced.
                        if (key % (ulong)hajikz.qwgphv(206) >= (ulong)hajikz.qwgphv(38))
                        {
                            searching = false;
                            break;
                        }
                        // This transition takes its value from hajiip.tbtjrx(97), which is then
                        // XORed with the mask on the next pass.
                        state = hajiip.tbtjrx(97);
                        break;
                    case -102:
                        key ^= (ulong)hajikz.qwgphv(207);
                        searching = false;
                        break;
                    default:
                        state = hajikj.qwenjh(112);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(208);
            int step = hajikz.qwgphv(2);
            while (true)
            {
                step ^= hajikz.qwgphv(412);
                switch (step)
                {
                    case 111:
                        // hash keeps its default of zero until this step; string hash codes from
                        // .NET Core are randomized per process.
                        hash = remainder.ToString(hajiky.qwgphs(43834)).GetHashCode();
                        step = hajikz.qwgphv(1022);
                        break;
                    case 112:
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43828)))) >= hajikz.qwgphv(3))
                        {
                            return hajiai.qomiww(key, text, context, out result);
                        }
                        step = 26;
                        break;
                    case 113:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = 29;
                        break;
                    case 114:
                        step = 27;
                        break;
                    case 115:
                        // The key passed to string.Format is the possibly XORed key, not the
                        // remainder used for hashing.
                        result = string.Format(hajiky.qwgphs(43827), key);
                        step = 24;
                        break;
                    case 116:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikz.qwgphv(2);
                        break;
                }
            }
        }
    }
}
