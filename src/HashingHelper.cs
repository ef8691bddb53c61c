/*
 * Turns a string into short tags using multiply-and-add loops over its UTF-16 chars in a 64-bit
 * accumulator. Each method has its own seed, multiplier, reading direction and entries of the key
 * array. Two-character tags pass the accumulator's BitConverter bytes through
 * TransformationHelper.Encode and keep the first two characters; numeric tags cut the
 * accumulator's decimal digits.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal static class HashingHelper
    {
        public static string ShortHash(string text, int[] key)
        {
            ulong num = 5381uL;
            for (int i = 0; i < text.Length; i++)
            {
                num += text[i];
                num *= 33uL;
            }

            // key[1] is sign-extended to ulong before the XOR, so a negative key also flips the
            // high 32 bits.
            return (TransformationHelper.Encode(BitConverter.GetBytes(num ^ (ulong)key[1])) + ":a").Substring(0, 2);
        }

        public static string ReverseShortHash(string text)
        {
            ulong num = 5003uL;
            for (int i = 0; i < text.Length; i++)
            {
                num += text[text.Length - 1 - i];
                num *= 31uL;
            }

            return (TransformationHelper.Encode(BitConverter.GetBytes(num)) + ":c").Substring(0, 2);
        }

        public static string NumericHash(string text)
        {
            ulong num = 9001uL;
            for (int i = 0; i < text.Length; i++)
            {
                num += text[i];
                num *= 5uL;
            }

            // D18 pads to at least 18 digits, so the leading 18 are always there for Substring.
            return (num.ToString("D18") + ":i").Substring(0, 18);
        }

        public static string KeyedNumericHash(string text, int[] key)
        {
            ulong num = 5381 + (ulong)key[3];
            for (int i = 0; i < text.Length; i++)
            {
                num += text[i];
                num *= 33uL;
            }

            // Without padding, a decimal form shorter than 15 digits (as with an empty text and a
            // small key[3]) leaves fewer than 16 characters, and Substring throws
            // ArgumentOutOfRangeException.
            return (num.ToString() + "i").Substring(0, 16);
        }

        public static string SaltedShortHash(string text, int[] key)
        {
            ulong num = 7001uL;
            for (int i = 0; i < text.Length; i++)
            {
                num += (ulong)key[0];
                num += text[i];
                num *= 7uL;
            }

            return (TransformationHelper.Encode(BitConverter.GetBytes(num)) + ":k").Substring(0, 2);
        }

        public static string KeyedShortHash(string text, int[] key)
        {
            ulong num = 5381 + (ulong)key[3] - (ulong)key[0];
            for (int i = 0; i < text.Length; i++)
            {
                num += text[i];
                num *= 101uL;
            }

            return (TransformationHelper.Encode(BitConverter.GetBytes(num)) + ":s").Substring(0, 2);
        }

        public static int SkippingReverseHash(string text, int[] key)
        {
            ulong num = 5381uL;
            for (int i = 0; i < text.Length; i++)
            {
                // Every i that is a multiple of key[1], i=0 included, skips one char, so reading
                // starts at text[Length-2]; a skip that lifts i to text.Length, as with a one-char
                // text, reads index -1 and throws IndexOutOfRangeException.
                i += ((i % key[1] == 0) ? 1 : 0);
                num += text[text.Length - 1 - i];
                num *= 1000003;
            }

            // The cast keeps the low 32 bits; if they equal int.MinValue, Math.Abs throws
            // OverflowException.
            return Math.Abs((int)num);
        }
    }
}
