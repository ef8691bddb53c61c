/*
 * Derives short string or integer fingerprints from text using multiply-and-add hashes on 64-bit
 * unsigned values that wrap on overflow. The variants differ in the direction they read the text,
 * the multiplier they use, and how entries of the seeds array are mixed in. Most of them turn the
 * hash's bytes into text through dsjpcw.uldeex or print it as decimal, then append a fixed suffix
 * and cut the result to a fixed length.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    internal static class dsjpcz
    {

        public static string supenm(string text, int[] seeds)
        {
            ulong hash = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // Each step adds the UTF-16 code unit and then multiplies by 37, so "ab" gives
                // ((0+97)*37+98)*37 = 136419.
                hash += text[i];
                hash *= 37;
            }
            // Only seeds[0] is used here, and it is XORed in after the loop, so it changes the
            // result but not the per-character mixing.
            return $"{dsjpcw.uldeex(BitConverter.GetBytes(hash ^ (ulong)seeds[0]), false)}zmmtnnzc".Substring(0, 8);
        }

        public static string supenn(string text)
        {
            ulong hash = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // This is the same hash as the forward variants but reads the characters from last
                // to first, and it takes no seed.
                hash += text[text.Length - 1 - i];
                hash *= 37;
            }
            return $"{dsjpcw.uldeex(BitConverter.GetBytes(hash), false)}mmobzocnombzpzpmamzpnommnoacaocnobzmma".Substring(0, 8);
        }
        
        public static string supeno(string text)
        {
            ulong hash = 0;
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 37;
            }
            // This variant returns the decimal digits of the hash instead of encoded bytes,
            // followed by the suffix and cut to 19 characters.
            return $"{hash}nzcmncz".Substring(0, 19);
        }

        public static string supenp(string text, int[] seeds)
        {
            // seeds[3] is the starting value, so it is multiplied through at every step and
            // affects the whole result.
            ulong hash = 0 + (ulong)seeds[3];
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 37;
            }
            return $"{hash}acbnoco".Substring(0, 8);
        }

        public static string supenq(string text, int[] seeds)
        {
            ulong hash = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // seeds[1] is added once before each character, so its weight in the result grows
                // with the length of the text.
                hash += (ulong)seeds[1];
                hash += text[i];
                hash *= 37;
            }
            return $"{dsjpcw.uldeex(BitConverter.GetBytes(hash), false)}mommmabo".Substring(0, 8);
        }

        public static string supenr(string text, int[] seeds)
        {
            // The start value is seeds[3] minus seeds[1], which wraps modulo 2^64 if it is
            // negative, and this variant multiplies by 25 instead of 37.
            ulong hash = 0 + (ulong)seeds[3]- (ulong)seeds[1];
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 25;
            }
            return $"{dsjpcw.uldeex(BitConverter.GetBytes(hash), false)}ccb".Substring(0, 8);
        }

        public static int supens(string text, int[] seeds)
        {
            ulong hash = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // When i is a multiple of seeds[1], i is advanced by one before the read. With
                // seeds[1] = 2, i goes 0→1, then 2→3, so only the characters at offsets 1, 3, …
                // from the end are read.
                i += i % seeds[1] == 0 ? 1 : 0;
                hash += text[text.Length - 1 - i];
                hash *= 40;
            }
            // Only the low 32 bits of the hash are kept by the int cast, and the result is made
            // non-negative.
            return Math.Abs((int)hash);
        }


    }
}
