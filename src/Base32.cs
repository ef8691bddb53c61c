/*
 * Converts between byte arrays and text in which each character carries Shift bits of the data.
 * The static constructor builds the alphabet, the bit width per character, its mask and a reverse
 * lookup table, and Encode and Decode both depend on them. Encode packs bits most-significant
 * first into characters and pads the text with '-' to a multiple of eight characters. Decode
 * strips those dashes and any other non-alphanumerics, uppercases the rest and unpacks characters
 * back into bytes, dropping trailing bits that do not fill a whole byte.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;


namespace Iron.WebScraper.Extensions
{
    internal static class Base32
    {
        /// <summary>
        /// Characters indexed by their value; the length must be a power of two for Shift and Mask
        /// to cover every index.
        /// </summary>
        private static readonly char[] Alphabet;
        private static readonly int Mask;
        private static readonly int Shift;
        /// <summary>
        /// Reverse of Alphabet, from character to value; if a character appeared twice, the later
        /// index would win.
        /// </summary>
        private static readonly Dictionary<char, int> CharMap;
        private const string Separator = "-";
        static Base32()
        {
            CharMap = new Dictionary<char, int>();
            Alphabet = lyawiw.bsyjqt(45688).ToCharArray();
            // For a power-of-two length the trailing-zero count equals log2, so a 32-character
            // alphabet gives Shift 5 and Mask 31.
            Shift = NumberOfTrailingZeros(Alphabet.Length);
            Mask = Alphabet.Length - 1;
            for (int index = 0; index < Alphabet.Length; index++)
            {
                CharMap[Alphabet[index]] = index;
            }
        }
        /// <summary>
        /// Finds the lowest set bit by a binary search, shifting left in steps of 16, 8, 4 and 2
        /// and keeping each shift that leaves a nonzero value; zero returns 32. Example for 32: the
        /// 16, 8 and 2 steps are kept and the 4 step is not, so count drops 31→15→7→5, the final
        /// bit test adds nothing, and the result is 5.
        /// </summary>
        private static int NumberOfTrailingZeros(int value)
        {
            if (!(value != 0))
            {
                return 32;
            }
            int shifted;
            int count = 31;
            shifted = value << 16;
            if (!(shifted == 0))
            {
                count -= 16;
                value = shifted;
            }
            shifted = value << 8;
            if (!(shifted == 0))
            {
                count -= 8;
                value = shifted;
            }
            shifted = value << 4;
            if (!(shifted == 0))
            {
                count -= 4;
                value = shifted;
            }
            shifted = value << 2;
            if (!(shifted == 0))
            {
                count -= 2;
                value = shifted;
            }
            return count - ((int)((uint)(value << 1) >> 31));
        }
        public static byte[] Decode(string input)
        {
            // Dashes go first, then anything outside letters and digits, then the text is
            // uppercased, so lowercase input decodes only if its uppercase form is in the
            // alphabet.
            input = input.Trim().Replace(Separator, "");
            input = Regex.Replace(input, @"[^A-Za-z0-9\-]", "");
            input = input.ToUpper();
            if (!(input.Length != 0))
            {
                return new byte[0];
            }
            int length = input.Length;
            // Rounds down: 8 characters at Shift 5 give 40 bits, which is exactly 5 bytes, while 7
            // characters give 35 bits and only 4 bytes.
            int byteCount = length * Shift / 8;
            byte[] result = new byte[byteCount];
            int buffer = 0, next = 0, bitsLeft = 0, index = 0;
            char[] chars = input.ToCharArray();
            for (; index < chars.Length; index++)
            {
                char current = chars[index];
                // A letter or digit outside the alphabet stops decoding with DecodingException.
                if (!(CharMap.ContainsKey(current)))
                {
                    throw new Base32.DecodingException("Illegal character in Base32 string: " + current.ToString());
                }
                // Only the low bitsLeft bits of buffer matter, so older bits pushed off the top of
                // the int do no harm.
                buffer = buffer << (Shift & 31);
                buffer |= CharMap[current] & Mask;
                bitsLeft += Shift;
                if (bitsLeft < 8)
                {
                    continue;
                }
                result[next++] = (byte)(buffer >> (bitsLeft - 8 & 31));
                bitsLeft -= 8;
            }
            return result;
        }
        public static string Encode(byte[] data, bool omitPadding = false)
        {
            if (!(data.Length != 0))
            {
                return "";
            }
            // Keeps data.Length * 8 within int range for the capacity calculation.
            if (data.Length >= 536870912)
            {
                throw new ArgumentOutOfRangeException(nameof(data));
            }
            // Rounds up, giving the number of characters needed for all data bits.
            int capacity = (data.Length * 8 + Shift - 1) / Shift;
            StringBuilder builder = new StringBuilder(capacity);
            int buffer = data[0], next = 1, bitsLeft = 8, index, pad, padCount;
            while (bitsLeft > 0 || next < data.Length)
            {
                if (bitsLeft < Shift)
                {
                    if (next < data.Length)
                    {
                        buffer = buffer << 8;
                        buffer = buffer | (data[next++] & 255);
                        bitsLeft += 8;
                    }
                    else
                    {
                        // Once the data runs out, the leftover bits are shifted up and filled with
                        // zero bits to make one last full character.
                        pad = Shift - bitsLeft;
                        buffer = buffer << (pad & 31);
                        bitsLeft += pad;
                    }
                }
                index = Mask & (buffer >> (bitsLeft - Shift & 31));
                bitsLeft -= Shift;
                builder.Append(Alphabet[index]);
            }
            if (!(omitPadding))
            {
                // Example at Shift 5: one byte yields 2 characters, so 6 dashes are added; a
                // length that is already a multiple of 8 gives padCount 8, and 0 dashes are
                // appended.
                padCount = 8 - builder.Length % 8;
                if (padCount > 0)
                {
                    builder.Append('-', padCount == 8 ? 0 : padCount);
                }
            }
            return builder.ToString();
        }
        public class DecodingException : Exception
        {
            internal DecodingException(string message) : base(message)
            {
            }
        }
    }
}
