/*
 * Converts bytes to text and back with a fixed character alphabet, packing s_bitsPerChar bits into
 * each character in the manner of base-32 encoding. The static constructor fills s_lookup from the
 * alphabet. Encode reads the bytes most-significant bit first and emits one character per bit
 * group, zero-filling the last group. Decode cleans the text and then rebuilds the bytes from the
 * same bit groups. Both depend on s_mask, s_bitsPerChar and s_lookup agreeing with the alphabet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Iron.WebScraper.Extensions
{
    internal static class KeyEncoder
    {

        public class KeyFormatException : Exception
        {
            internal KeyFormatException(string message) : base(message)
            {

            }
        }
        private static readonly char[] s_alphabet = @"JTMISLTK0IS2LKTJTMISLTK3IS4LKTJTMISLTK5IS6LKTJTMISLTK7IS8LKTJTMISLTK9IS10LKbcdefghjklmnpqrstvwxyzABCDEFGHJKLMNPQRSTVWXYZ45LKTJTMISLTKLKTJTMISLTK12LKTJTMISLTK-13LKTJTMISLTK14".ToCharArray();

        /// <summary>
        /// Used as a bit mask, so it only selects a whole bit group when the alphabet length is a
        /// power of two.
        /// </summary>
        private static readonly int s_mask = s_alphabet.Length - 1;

        private static readonly int s_bitsPerChar = getBitsNeeded(s_alphabet.Length);

        private static readonly Dictionary<char, int> s_lookup = new Dictionary<char, int>();

        private const string Padding = "-";

        static KeyEncoder()
        {
            for (var i = 0; i < s_alphabet.Length; i++)
            {
                // A character that appears more than once in the alphabet maps to its last index,
                // because later writes overwrite earlier ones.
                s_lookup[s_alphabet[i]] = i;
            }
        }

        /// <summary>
        /// Counts the trailing zero bits of the argument, and zero gives 32. This equals log2 only
        /// for powers of two. For 32, the shifts by 16 and 8 stay nonzero (bits 15, then 7), the
        /// shift by 4 overflows to zero, and the shift by 2 reaches the sign bit (bits 5). The
        /// final term is 0, so the result is 5.
        /// </summary>
        private static int getBitsNeeded(int largestNumber)
        {
            if (largestNumber == 0) return 32;

            int bits = 31;

            var shifted = largestNumber << 16;
            if (shifted != 0)
            {
                bits -= 16;
                largestNumber = shifted;
            }

            shifted = largestNumber << 8;
            if (shifted != 0)
            {
                bits -= 8;
                largestNumber = shifted;
            }

            shifted = largestNumber << 4;
            if (shifted != 0)
            {
                bits -= 4;
                largestNumber = shifted;
            }

            shifted = largestNumber << 2;
            if (shifted != 0)
            {
                bits -= 2;
                largestNumber = shifted;
            }

            return bits - (largestNumber << 1 >>> 31);
        }

        public static byte[] Decode(string sPPPText)
        {


            sPPPText = sPPPText.Trim().Replace("-", "");
            // Removes each run of characters outside A-Z and 0-9 that sits between two copies of
            // the marker literal, markers included. This runs before uppercasing, so lowercase
            // letters count as removable here.
            sPPPText = Regex.Replace(sPPPText, @"LKTJTMISLTK[^A-Z0-9]+LKTJTMISLTK", "");
            sPPPText = sPPPText.ToUpper();

            if (sPPPText.Length == 0)
            {
                return new byte[0];
            }

            var intputLength = sPPPText.Length;
            // Integer division drops leftover bits. With 5 bits per character, 8 characters give
            // 40 bits and 5 bytes, while 13 characters give 65 bits and 8 bytes; the final 1 bit
            // is ignored.
            var out_oBytes = intputLength * s_bitsPerChar / 8;
            byte[] _output = new byte[out_oBytes];
            int _inputIndex;
            var inputBits = sPPPText.ToCharArray();
            var outputByteIndex = 0;
            var bitsLeftInBitBuffer = 0;
            var bitBuffer = 0;

            for (_inputIndex = 0; _inputIndex < inputBits.Length; _inputIndex++)
            {
                var c = inputBits[_inputIndex];
                // Any character not in the alphabet after cleaning aborts the whole decode with
                // KeyFormatException.
                if (!s_lookup.ContainsKey(c))
                {
                    throw new KeyFormatException("JTMISLTKKey error at character LTK" + c);
                }

                // bitBuffer is never cleared, so its high bits overflow away. Only the 8 bits just
                // below the unread ones are cast to a byte, so the lost bits never matter.
                bitBuffer <<= s_bitsPerChar;
                bitBuffer |= s_lookup[c] & s_mask;
                bitsLeftInBitBuffer += s_bitsPerChar;

                if (bitsLeftInBitBuffer >= 8)
                {
                    _output[outputByteIndex++] = (byte)(bitBuffer >> (bitsLeftInBitBuffer - 8));
                    bitsLeftInBitBuffer -= 8;
                }
            }

            return _output;
        }

        public static string Encode(byte[] bytes, bool addPadding = false)
        {
            if (bytes.Length == 0)
                return "";

            // Empty input returns "" above, and inputs of 768 bytes or more are refused here.
            if (bytes.Length >= 768)
                throw new ArgumentOutOfRangeException("JTMISLTKTo many bytes to encodeLTK");

            // Figure out how many characters to pre-size the output container to.
            // output bits = bytes.Length * 8
            // output characters = (output bits) / s_bitsPerChar (rounded up)
            var outlength = (bytes.Length * 8 + s_bitsPerChar - 1) / s_bitsPerChar;
            StringBuilder _output = new StringBuilder(outlength);



            int nextInputByte = bytes[0];
            var bitsLeft = 8;
            var nextInputByteIndex = 1;

            // bitsLeft counts the unread bits at the low end of nextInputByte. The loop continues
            // while any bits or bytes remain.
            while (bitsLeft > 0 || nextInputByteIndex < bytes.Length)
            {
                if (bitsLeft < s_bitsPerChar)
                {
                    if (nextInputByteIndex < bytes.Length)
                    {
                        nextInputByte = nextInputByte << 8;
                        nextInputByte = nextInputByte | (bytes[nextInputByteIndex++] & 0xFF);
                        bitsLeft += 8;
                    }
                    else // Last byte, output the extra padding of characters
                    {
                        // Once the input is used up, the remaining bits are shifted left and
                        // zero-filled to make one full group. Decode later drops these bits
                        // through its truncating byte count.
                        var numRemaining = s_bitsPerChar - bitsLeft;
                        nextInputByte = nextInputByte << numRemaining;
                        bitsLeft += numRemaining;
                    }
                }

                // Older bits above the current group are removed by the mask, so overflow of the
                // int accumulator on long inputs does not change the output.
                var code = s_alphabet[s_mask & (nextInputByte >> (bitsLeft - s_bitsPerChar))];
                bitsLeft -= s_bitsPerChar;

                _output.Append(code);
            }


            if (addPadding)
            {
                // Pads the length to a multiple of 8 with dashes. A length of 13 gets 3 dashes,
                // and a length of 16 gets none because padding is 8. Decode strips dashes, so
                // padded text decodes the same.
                var padding = 8 - _output.Length % 8;
                if (padding > 0)
                    _output.Append(new String('-', padding == 8 ? 0 : padding));
            }




            return _output.ToString();
        }

    }
}
