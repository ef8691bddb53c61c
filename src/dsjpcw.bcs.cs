/*
 * Converts between text in a fixed alphabet and bytes by packing each character's index into an
 * integer bit buffer, a fixed number of bits per character. The static constructor loads the
 * alphabet, derives Mask and BitsPerChar from its length, and builds CharIndex, and both uldeew
 * and uldeex depend on these values. uldeew cleans up a string and decodes it into bytes. uldeex
 * encodes bytes into characters and can optionally pad the result. A character outside the
 * alphabet makes uldeew throw the nested wxvplg exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Iron.WebScraper.Extensions
{
    internal static class dsjpcw
    {
        private static readonly char[] Alphabet;
        private static readonly int Mask;
        private static readonly int BitsPerChar;
        private static readonly Dictionary<char, int> CharIndex;
        private const string Separator = "-";

        /// <summary>
        /// Shifts the value left by a series of step sizes. Whenever the shifted value is still
        /// nonzero, it subtracts that step from the running count and keeps the shifted value. A
        /// final correction taken from the remaining value finishes the count, and zero input
        /// returns a fixed value.
        /// </summary>
        private static int TrailingZeroCount(int value)
        {
            if (value == 0)
            {
                return dsjpgh.lkbdvi(24);
            }

            int shifted, count = dsjpgh.lkbdvi(639);

            if ((shifted = value << dsjpgh.lkbdvi(995)) != 0)
            {
                count -= dsjpgh.lkbdvi(995);
                value = shifted;
            }
            if ((shifted = value << dsjpgh.lkbdvi(16)) != 0)
            {
                count -= dsjpgh.lkbdvi(16);
                value = shifted;
            }
            if ((shifted = value << dsjpgh.lkbdvi(13)) != 0)
            {
                count -= dsjpgh.lkbdvi(13);
                value = shifted;
            }
            if ((shifted = value << dsjpgh.lkbdvi(4)) != 0)
            {
                count -= dsjpgh.lkbdvi(4);
                value = shifted;
            }
            return count - (int)((uint)(value << dsjpgh.lkbdvi(0)) >> dsjpgh.lkbdvi(639));
        }
        /// <summary>
        /// Trimming, removing one string and a regex pattern, and upper-casing happen before
        /// decoding, so letter case and the removed characters never affect the bytes produced.
        /// </summary>
        public static byte[] uldeew(string input)
        {
            input = input.Trim().Replace(dsjpgg.lkbdvf(22444), "");
            input = Regex.Replace(input, dsjpgg.lkbdvf(22440), "");
            input = input.ToUpper();

            // Input that is empty after cleanup yields a fixed-size array instead of an exception.
            if (input.Length == 0)
            {
                return new byte[dsjpgh.lkbdvi(1)];
            }

            var length = input.Length;
            // Integer division rounds the total bit count down, so trailing bits that don't fill a
            // whole byte are dropped.
            var output = new byte[length * BitsPerChar / dsjpgh.lkbdvi(16)];
            var chars = input.ToCharArray();
            int buffer = dsjpgh.lkbdvi(1), index = dsjpgh.lkbdvi(1), bitsLeft = dsjpgh.lkbdvi(1);
            for (int position = dsjpgh.lkbdvi(1); position < chars.Length; position += dsjpgh.lkbdvi(0))
            {
                var character = chars[position];

                // Checked before indexing so that an unknown character raises wxvplg naming that
                // character, instead of KeyNotFoundException.
                if (!CharIndex.ContainsKey(character))
                {
                    throw new wxvplg(dsjpgg.lkbdvf(22448) + character);
                }

                // Each character shifts the buffer left by BitsPerChar and ORs in its masked
                // index. Once bitsLeft reaches the byte width, the complete top byte is written
                // and bitsLeft drops by that width. The cast to byte keeps only the low bits, so
                // older bits that spill out of the int do no harm.
                buffer <<= BitsPerChar & dsjpgh.lkbdvi(639);
                buffer |= CharIndex[character] & Mask;
                bitsLeft += BitsPerChar;

                if (bitsLeft >= dsjpgh.lkbdvi(16))
                {
                    output[index] = (byte)(buffer >> ((bitsLeft - dsjpgh.lkbdvi(16)) & dsjpgh.lkbdvi(639)));
                    index += dsjpgh.lkbdvi(0);

                    bitsLeft -= dsjpgh.lkbdvi(16);
                }
            }

            return output;
        }

        /// <summary>
        /// An empty array gives an empty string, and an array at or above a fixed length throws
        /// ArgumentOutOfRangeException before any encoding starts.
        /// </summary>
        public static string uldeex(byte[] data, bool pad = default(bool))
        {
            if (data.Length == 0)
            {
                return "";
            }

            if (data.Length >= dsjpgh.lkbdvi(1040))
            {
                throw new ArgumentOutOfRangeException(dsjpgg.lkbdvf(22519));
            }

            var builder = new StringBuilder((data.Length * dsjpgh.lkbdvi(16) + BitsPerChar - dsjpgh.lkbdvi(0)) / BitsPerChar);

            int buffer = data[dsjpgh.lkbdvi(1)], next = dsjpgh.lkbdvi(0), bitsLeft = dsjpgh.lkbdvi(16);
            // Whenever fewer than BitsPerChar bits are pending, the next byte is shifted into the
            // buffer. After input runs out, zero bits are shifted in instead to complete the last
            // character. Each pass then emits the character for the top BitsPerChar pending bits.
            while (bitsLeft > dsjpgh.lkbdvi(1) || next < data.Length)
            {
                if (bitsLeft < BitsPerChar)
                {
                    if (next < data.Length)
                    {
                        buffer <<= dsjpgh.lkbdvi(16);
                        buffer |= data[next] & dsjpgh.lkbdvi(659);
                        next += dsjpgh.lkbdvi(0);
                        bitsLeft += dsjpgh.lkbdvi(16);
                    }
                    else
                    {
                        var padding = BitsPerChar - bitsLeft;

                        buffer <<= padding & dsjpgh.lkbdvi(639);

                        bitsLeft += padding;
                    }
                }

                var index = Mask & (buffer >> ((bitsLeft - BitsPerChar) & dsjpgh.lkbdvi(639)));

                bitsLeft -= BitsPerChar;
                builder.Append(Alphabet[index]);
            }

            // With pad set, fill characters are appended based on the remainder of the output
            // length. When the length is already an exact multiple, padCount equals the group size
            // and the count actually appended is replaced by a fixed value.
            if (pad)
            {
                var padCount = dsjpgh.lkbdvi(16) - builder.Length % dsjpgh.lkbdvi(16);
                if (padCount > dsjpgh.lkbdvi(1))
                {
                    builder.Append(new string((char)dsjpgh.lkbdvi(1041), padCount == dsjpgh.lkbdvi(16) ? dsjpgh.lkbdvi(1) : padCount));
                }
            }

            return builder.ToString();
        }
        /// <summary>
        /// Mask and BitsPerChar both come from the alphabet length, so changing the alphabet
        /// changes the bit width used by both encoding and decoding. A repeated character in the
        /// alphabet would overwrite its earlier CharIndex entry.
        /// </summary>
        static dsjpcw()
        {
            Alphabet = dsjpgg.lkbdvf(22369).ToCharArray();
            Mask = Alphabet.Length - dsjpgh.lkbdvi(0);
            BitsPerChar = TrailingZeroCount(Alphabet.Length);
            CharIndex = new Dictionary<char, int>();

            for (var i = dsjpgh.lkbdvi(1); i < Alphabet.Length; i += dsjpgh.lkbdvi(0))
            {
                CharIndex[Alphabet[i]] = i;
            }
        }

        /// <summary>
        /// Thrown by uldeew for characters outside the alphabet. Its constructor is internal, so
        /// only this assembly can create one.
        /// </summary>
        public class wxvplg : Exception
        {
            internal wxvplg(string message)
                : base(message)
            {
            }
        }
    }
}
