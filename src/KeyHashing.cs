/*
 * Derives key fragments from a text. Each fragment comes from its own multiply-and-add hash over
 * the characters, done in ulong arithmetic that wraps in the default unchecked context, with some
 * seeds entries mixed in. Parts 1, 2, 5 and 6 encode the 8-byte hash with KeyEncoder and cut it to
 * 12 characters; the appended filler keeps short encodings long enough for Substring. Parts 3 and
 * 4 use zero-padded decimal digits. GetKeyIndex turns its hash into an int.
 */
using System;

namespace Iron.WebScraper.Extensions
{
	internal static class KeyHashing
	{
        public static string GetKeyPart1(string text, int[] seeds)
        {
            ulong hash = 17;

            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 29;
            }

            // seeds needs at least two entries. A negative seed is sign-extended by the ulong cast
            // before the XOR.
            return (KeyEncoder.Encode(BitConverter.GetBytes(hash ^ (ulong)seeds[1]), false) + "0000").Substring(0, 12);
        }

        public static string GetKeyPart2(string text)
        {
            ulong hash = 23;

            for (int i = 0; i < text.Length; i++)
            {
                // The text is read from its last character to its first, so reversed strings hash
                // differently from Part 1-style hashes.
                hash += text[(text.Length - 1) - i];
                hash *= 37;
            }

            return (KeyEncoder.Encode(BitConverter.GetBytes(hash), false) + "1113").Substring(0, 12);
        }

        public static string GetKeyPart3(string text)
        {
            ulong hash = 31;

            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 41;
            }

            // D19 always yields at least 19 digits, so the 18 characters taken are always leading
            // hash digits and the filler is never reached.
            return (hash.ToString("D19") + "ISTREAMDEV012LKTMORE").Substring(0, 18);
        }

        public static string GetKeyPart4(string text, int[] seeds)
        {
            // seeds needs at least four entries. D20 below always gives 20 digits, so the result
            // is the first 8 of them.
            ulong hash = 43 + (ulong)seeds[3];

            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 47;
            }

            return (hash.ToString("D20") + "MORE").Substring(0, 8);
        }

        public static string GetKeyPart5(string text, int[] seeds)
        {
            ulong hash = 51;

            for (int i = 0; i < text.Length; i++)
            {
                // seeds[0] is added once per character, so an empty text leaves the hash at 51.
                hash += (ulong)seeds[0];

                hash += text[i];
                hash *= 53;
            }

            return (KeyEncoder.Encode(BitConverter.GetBytes(hash), false) + "DEV1TL").Substring(0, 12);
        }

        public static string GetKeyPart6(string text, int[] seeds)
        {
            // The subtraction wraps in ulong when seeds[0] exceeds 43 + seeds[3].
            ulong hash = 43 + (ulong)seeds[3] - (ulong)seeds[0];

            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= 61;
            }

            return (KeyEncoder.Encode(BitConverter.GetBytes(hash), false) + "100000").Substring(0, 12);
        }

        public static int GetKeyIndex(string text, int[] seeds)
        {
            ulong hash = 67;

            for (int i = 0; i < text.Length; i++)
            {
                // When i is a multiple of seeds[1], the index advances one extra step, so some
                // characters are skipped. A seeds[1] of zero throws DivideByZeroException.
                i += i % seeds[1] == 0 ? 1 : 0;

                hash += text[(text.Length - 1) - i];
                hash *= 71;
            }

            // The cast keeps only the low 32 bits of the hash, and Math.Abs makes the result
            // non-negative.
            return Math.Abs((int)hash);
        }




    }
}
