/*
 * Converts byte arrays to text and back by packing a fixed number of bits into each character of
 * one alphabet. The static constructor derives Mask, BitsPerChar and the reverse lookup CharIndex
 * from that alphabet, and both Encode and Decode depend on them. HashingHelper calls Encode to
 * render its hashes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Iron.WebScraper.Extensions
{
    internal static class TransformationHelper
    {
        public class InvalidCharacterException : Exception
        {
            internal InvalidCharacterException(string message)
                : base(message)
            {
            }
        }

        private const string Separator = "-";

        private static readonly char[] Alphabet;

        private static readonly int Mask;

        private static readonly int BitsPerChar;

        private static readonly Dictionary<char, int> CharIndex;

        static TransformationHelper()
        {
            Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz$-_".ToCharArray();
            Mask = Alphabet.Length - 1;
            BitsPerChar = NumberOfTrailingZeros(Alphabet.Length);
            CharIndex = new Dictionary<char, int>();
            for (int i = 0; i < Alphabet.Length; i++)
            {
                CharIndex[Alphabet[i]] = i;
            }
        }
        ///
        /// Number of trailing zero bits
        ///
        private static int NumberOfTrailingZeros(int value)
        {
            // Zero has no set bit, so all 32 bits count.
            if (value == 0)
            {
                return 32;
            }

            // Each shift that stays nonzero shows a set bit in the kept low part, so 16, 8, 4 and
            // 2 come off a start of 31, and the last line removes one more if bit 30 is set.
            // Example: 8 goes 31, 15, 7, 3 and returns 3.
            int num = 31;
            int num2 = value << 16;
            if (num2 != 0)
            {
                num -= 16;
                value = num2;
            }

            num2 = value << 8;
            if (num2 != 0)
            {
                num -= 8;
                value = num2;
            }

            num2 = value << 4;
            if (num2 != 0)
            {
                num -= 4;
                value = num2;
            }

            num2 = value << 2;
            if (num2 != 0)
            {
                num -= 2;
                value = num2;
            }

            return num - (int)((uint)(value << 1) >> 31);
        }

        ///
        /// Decode (inverse of Encode)
        ///
        public static byte[] Decode(string input)
        {
            // Surrounding whitespace, spaces and the "-" separator are stripped and letters
            // upper-cased before lookup; input that is empty after this decodes to an empty array.
            input = input.Trim().Replace(" ", "");
            input = Regex.Replace(input, Separator, "");
            input = input.ToUpper();
            if (input.Length == 0)
            {
                return new byte[0];
            }

            int length = input.Length;
            // Total bits divided by 8, rounded down, so the last character's leftover bits are
            // dropped.
            int num = length * BitsPerChar / 8;
            byte[] array = new byte[num];
            char[] array2 = input.ToCharArray();
            int num2 = 0;
            uint num3 = 0u;
            int num4 = 0;
            for (int i = 0; i < array2.Length; i++)
            {
                char key = array2[i];
                if (!CharIndex.ContainsKey(key))
                {
                    throw new InvalidCharacterException("valid value is [0-9a-zA-Z$-_] but input char is " + key);
                }

                // num3 buffers bits and num4 counts the unread ones; once 8 or more are held, the
                // oldest 8 become the next byte.
                num3 = (num3 << BitsPerChar) | ((uint)CharIndex[key] & (uint)Mask);
                num4 += BitsPerChar;
                if (num4 >= 8)
                {
                    array[num2++] = (byte)(num3 >> num4 - 8);
                    num4 -= 8;
                }
            }

            return array;
        }

        ///
        /// Encode (inverse of Decode)
        ///
        /// pad: whether the output is padded with '@' to a multiple of 8 characters
        public static string Encode(byte[] input, bool pad = false)
        {
            if (input.Length == 0)
            {
                return "";
            }

            if (input.Length >= 1024)
            {
                // The single-string constructor takes this text as the parameter name, not the
                // message.
                throw new ArgumentOutOfRangeException("Out of byte buffer");
            }

            int num = (input.Length * 8 + BitsPerChar - 1) / BitsPerChar;
            StringBuilder stringBuilder = new StringBuilder(num);
            int num2 = 1;
            int num3 = input[0];
            int num4 = 8;
            // Bits are read most significant first from input[0]: num3 buffers them, num4 counts
            // the unread ones, and the next byte is added to the buffer whenever fewer than
            // BitsPerChar remain.
            while (num4 > 0 || num2 < input.Length)
            {
                if (num4 < BitsPerChar)
                {
                    if (num2 < input.Length)
                    {
                        num3 <<= 8;
                        num3 |= (input[num2++] & 0xFF);
                        num4 += 8;
                    }
                    else
                    {
                        // After the last byte, the buffer shifts left so the final character's
                        // missing low bits are zeros.
                        int num5 = BitsPerChar - num4;
                        num3 <<= num5;
                        num4 += num5;
                    }
                }

                int value = (int)(Mask & (uint)(num3 >> (num4 - BitsPerChar)));
                num4 -= BitsPerChar;
                stringBuilder.Append(Alphabet[value]);
            }

            if (pad)
            {
                // With pad, '@' fills up to the next multiple of 8 characters: 11 characters get
                // 5, and a length already a multiple of 8 makes num6 8, so nothing is added.
                int num6 = 8 - stringBuilder.Length % 8;
                if (num6 > 0)
                {
                    stringBuilder.Append(new string('@', (num6 == 8) ? 0 : num6));
                }
            }

            return stringBuilder.ToString();
        }
    }
}
