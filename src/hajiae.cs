/*
 * Accepts the key handed on by hajiad.pqkaux and either passes it, possibly changed, to
 * hajiaf.oafbiz or finishes here. After a modular reduction, a state loop checks the key against a
 * threshold and a remainder bound. It may also XOR the key with a table value. A second loop,
 * starting from hajikj.qwenjh(112), hashes a remainder of the key, may forward on a string-length
 * test, and formats the key into result. The final return depends only on hajikz.qwgphv(1).
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal static class hajiae
    {
        internal static bool muybxn(ulong key, string text, hajijd context, out string result)
        {
            int hash = default;
            result = null;
            // The modulus here differs from the caller's, so a key that passed through earlier
            // links is reduced again on its own terms.
            key %= (ulong)hajikz.qwgphv(189);
            int state = hajikz.qwgphv(13);
            bool searching = true;
            while (searching)
            {
                state ^= hajikz.qwgphv(986);
                switch (state)
                {
                    case 108:
                        if (key >= (ulong)hajikz.qwgphv(190))
                        {
                            return hajiaf.oafbiz(key, text, context, out result);
                        }
                        state = 5;
                        break;
                    case 109:
                        // The remainder bound here is hajikz.qwgphv(38), the same entry
                        // hajhzx.nnpxib uses as its second-stage modulus.
                        if (key % (ulong)hajikz.qwgphv(191) >= (ulong)hajikz.qwgphv(38))
                        {
                            searching = false;
                            break;
                        }
                        state = 7;
                        break;
                    case 110:
                        state = hajikz.qwgphv(2);
                        break;
                    case 111:
                        key ^= (ulong)hajikz.qwgphv(192);
                        searching = false;
                        break;
                    default:
                        state = hajikz.qwgphv(13);
                        break;
                }
            }
            ulong remainder = key % (ulong)hajikz.qwgphv(193);
            int step = hajikj.qwenjh(112);
            while (true)
            {
                // The labels here are negative, so the start value XOR the mask must give a
                // negative int to hit a case; otherwise the default restores the start value.
                step ^= hajikz.qwgphv(543);
                switch (step)
                {
                    case -112:
                        if (Enumerable.Count<char>(Enumerable.ToArray<char>(string.Concat(hash.ToString(), hajiky.qwgphs(43856)))) >= hajikz.qwgphv(3))
                        {
                            return hajiaf.oafbiz(key, text, context, out result);
                        }
                        step = -32;
                        break;
                    case -111:
                        // result only becomes non-null here or through a forwarded call; the first
                        // loop never assigns it.
                        result = string.Format(hajiky.qwgphs(43823), key);
                        step = -30;
                        break;
                    case -110:
                        step = -29;
                        break;
                    case -109:
                        result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                        step = -28;
                        break;
                    case -108:
                        // On .NET Core the hash of the formatted remainder changes between
                        // processes, so which path the length test takes need not repeat from run
                        // to run.
                        hash = remainder.ToString(hajiky.qwgphs(43832)).GetHashCode();
                        step = -31;
                        break;
                    case -107:
                        return hajikz.qwgphv(1) != 0;
                    default:
                        step = hajikj.qwenjh(112);
                        break;
                }
            }
        }
    }
}
