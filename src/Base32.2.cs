/*
 * Encodes bytes into text and back, five-or-so bits per character, using an alphabet built once in
 * the static constructor. The constructor derives Mask and Shift from the alphabet length and
 * fills CharMap with the reverse lookup. Encode and Decode both depend on those three values. Each
 * method moves bits through an int buffer: Encode emits Shift bits per character and Decode
 * collects 8 bits per byte.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Iron.WebScraper.Extensions
{
    internal static class Base32
    {
        private static readonly char[] Alphabet;
        private static readonly int Mask;
        private static readonly int Shift;
        private static readonly Dictionary<char, int> CharMap;
        private const string Separator = "-";

        /// <summary>
        /// Shift is the bit width of one character. A 32-character alphabet, for example, gives
        /// Mask 31 (binary 11111) and Shift 5. The mapping only round-trips when the alphabet
        /// length is a power of two.
        /// </summary>
        static Base32()
        {
            CharMap = new Dictionary<char, int>();
            Alphabet = cnblyf.terneb(17066).ToCharArray();
            Mask = Alphabet.Length - 1;
            Shift = NumberOfTrailingZeros(Alphabet.Length);
            for (var index = 0; index < Alphabet.Length; index++)
            {
                CharMap[Alphabet[index]] = index;
            }
        }


        /// <summary>
        /// Binary search for the lowest set bit: each step shifts left and keeps the shift if bits
        /// survive. For 32 the 16, 8 and 2 steps survive, leaving count 5, and the final term adds
        /// nothing.
        /// </summary>
        private static int NumberOfTrailingZeros(int value)
        {
            if (value == 0)
            {
                return 32;
            }

            var count = 31;
            var shifted = value << 16;
            if (shifted != 0)
            {
                count -= 16;
                value = shifted;
            }

            shifted = value << 8;
            if (shifted != 0)
            {
                count -= 8;
                value = shifted;
            }

            shifted = value << 4;
            if (shifted != 0)
            {
                count -= 4;
                value = shifted;
            }

            shifted = value << 2;
            if (shifted != 0)
            {
                count -= 2;
                value = shifted;
            }

            return count - (int)((uint)(value << 1) >> 31);
        }


        public static byte[] Decode(string encoded)
        {
            // Separator and pattern matches are stripped before decoding, so only alphabet
            // characters should remain. Input that is blank after this returns an empty array.
            encoded = encoded.Trim().Replace(cnblyf.terneb(17116), "");
            encoded = Regex.Replace(encoded, cnblyf.terneb(17754), "");
            encoded = encoded.ToUpper();
            if (encoded.Length == 0)
            {
                return new byte[0];
            }

            var length = encoded.Length;
            // Partial bytes are dropped: 8 characters × 5 bits = 40 bits gives 5 bytes, but 7
            // characters gives 35/8 = 4 bytes, and the last 3 bits are discarded.
            var byteCount = length * Shift / 8;
            var result = new byte[byteCount];
            var buffer = 0;
            var outputIndex = 0;
            var bitsLeft = 0;
            var chars = encoded.ToCharArray();
            for (var index = 0; index < chars.Length; index++)
            {
                var current = chars[index];
                if (!CharMap.ContainsKey(current))
                {
                    // Lookup happens after upper-casing, so an alphabet character that differs
                    // only in case from a CharMap key still throws here.
                    throw new DecodingException(cnblyf.terneb(17748) + current.ToString());
                }

                buffer <<= Shift;
                buffer |= CharMap[current] & Mask;
                bitsLeft += Shift;
                if (bitsLeft < 8)
                {
                    continue;
                }

                // Only the 8 bits just below bitsLeft are taken. Older bits left high in the int
                // buffer are cut off by the byte cast.
                result[outputIndex++] = (byte)(buffer >> (bitsLeft - 8));
                bitsLeft -= 8;
            }

            return result;
        }

        public static string Encode(byte[] data, bool padOutput = false)
        {
            if (data.Length == 0)
            {
                return "";
            }

            if (data.Length >= cnblyg.ternee(1040))
            {
                throw new ArgumentOutOfRangeException(cnblyf.terneb(17856));
            }

            // Rounds up: 8 bytes = 64 bits gives (64 + 4) / 5 = 13 characters with Shift 5.
            var outputLength = (data.Length * 8 + Shift - 1) / Shift;
            var result = new StringBuilder(outputLength);
            int buffer = data[0];
            var next = 1;
            var bitsLeft = 8;
            while (bitsLeft > 0 || next < data.Length)
            {
                if (bitsLeft < Shift)
                {
                    if (next < data.Length)
                    {
                        buffer <<= 8;
                        buffer |= data[next++] & 0xFF;
                        bitsLeft += 8;
                    }
                    else
                    {
                        // When the input runs out with fewer than Shift bits left, zero bits are
                        // shifted in so the last character is completed.
                        var pad = Shift - bitsLeft;
                        buffer <<= pad;
                        bitsLeft += pad;
                    }
                }

                var charIndex = Mask & (buffer >> (bitsLeft - Shift));
                bitsLeft -= Shift;
                result.Append(Alphabet[charIndex]);
            }

            if (padOutput)
            {
                // Pads to a multiple of 8 characters: 13 characters gets 3 pad characters. An
                // exact multiple yields padding 8, which is mapped to zero appended characters.
                var padding = 8 - result.Length % 8;
                if (padding > 0)
                {
                    result.Append(new string((char)cnblyg.ternee(1041), padding == 8 ? 0 : padding));
                }
            }

            return result.ToString();
        }

        public class DecodingException : Exception
        {
            internal DecodingException(string message) : base(message)
            {
            }
        }
    }
}
