/*
 * Reduces a string to a short key fragment with multiply-and-add hashes over its UTF-16
 * characters. Each method starts from a seed, folds in every character, multiplies, and lets ulong
 * arithmetic wrap. Seeds and multipliers come from cnblyg.ternef. Some methods mix in entries of
 * the caller's parameters array. Most results are Base32-encoded from the hash's 8 BitConverter
 * bytes, given a suffix, then cut to a fixed length. The numeric variants use ulong.ToString and
 * IntHash returns an int.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    internal static class KeyHashes
    {
        public static string ForwardHash(string value,
            int[] parameters)
        {
            var hash = (ulong) cnblyg.ternef(0);
            for (var index = 0; index < value.Length; index++)
            {
                hash += value[index];
                hash *= (ulong) cnblyg.ternef(1);
            }
            // The XOR with parameters[1] happens after the loop, so it changes only the final
            // value, not the mixing. Eight bytes encode to 13 characters before the suffix and the
            // cut.
            return (Base32.Encode(BitConverter.GetBytes(hash ^
                               (ulong) parameters[1]),
                    false) + cnblyf.terneb(17567)).Substring(0, cnblyg.ternee(2));
        }

        public static string ReverseHash(string value)
        {
            var hash = (ulong) cnblyg.ternef(2);
            for (var index = 0; index < value.Length; index++)
            {
                // Characters are read from last to first, so a string and its reverse give
                // different hashes.
                hash += value[value.Length - 1 - index];
                hash *= (ulong) cnblyg.ternef(3);
            }
            return (Base32.Encode(BitConverter.GetBytes(hash),
                false) + cnblyf.terneb(17558)).Substring(0, cnblyg.ternee(2));
        }

        public static string NumericHash(string value)
        {
            var hash = (ulong) cnblyg.ternef(4);
            for (var index = 0; index < value.Length; index++)
            {
                hash += value[index];
                hash *= (ulong) cnblyg.ternef(5);
            }
            // Numeric text of the hash, formatted by the string from cnblyf.terneb(17550), then
            // suffixed and cut to a fixed length.
            return (hash.ToString(cnblyf.terneb(17550)) + cnblyf.terneb(17548)).Substring(0, cnblyg.ternee(18));
        }

        public static string SeededNumericHash(string value,
            int[] parameters)
        {
            // The seed is offset by one parameters entry, so the same text hashes differently for
            // different parameter sets.
            var hash = (ulong) cnblyg.ternef(6) +
                                      (ulong) parameters[cnblyg.ternee(3)];
            for (var index = 0; index < value.Length; index++)
            {
                hash += value[index];
                hash *= (ulong) cnblyg.ternef(7);
            }
            return (hash.ToString(cnblyf.terneb(17539)) + cnblyf.terneb(17537)).Substring(0, 8);
        }

        public static string SaltedHash(string value,
            int[] parameters)
        {
            var hash = (ulong) cnblyg.ternef(8);
            for (var index = 0; index < value.Length; index++)
            {
                // parameters[0] is added once per character, so its effect grows with the string
                // length.
                hash += (ulong) parameters[0];
                hash += value[index];
                hash *= (ulong) cnblyg.ternef(9);
            }
            return (Base32.Encode(BitConverter.GetBytes(hash),
                false) + cnblyf.terneb(17651)).Substring(0, cnblyg.ternee(2));
        }

        public static string OffsetHash(string value,
            int[] parameters)
        {
            var hash = (ulong) cnblyg.ternef(6) +
                                      (ulong) parameters[cnblyg.ternee(3)] -
                                      (ulong) parameters[0];
            for (var index = 0; index < value.Length; index++)
            {
                hash += value[index];
                hash *= (ulong) cnblyg.ternef(10);
            }
            return (Base32.Encode(BitConverter.GetBytes(hash),
                false) + cnblyf.terneb(17610)).Substring(0, cnblyg.ternee(2));
        }

        public static int IntHash(string value,
            int[] parameters)
        {
            var hash = (ulong) cnblyg.ternef(11);
            for (var index = 0; index < value.Length; index++)
            {
                // index advances an extra step whenever it is a multiple of parameters[1], on top
                // of the loop's own increment. With parameters[1] = 3 on ten characters, the first
                // reads are positions 8, 7, 5, 4. A zero parameters[1] throws
                // DivideByZeroException.
                index += index % parameters[1] == 0 ? 1 : 0;
                hash += value[value.Length - 1 - index];
                hash *= (ulong) cnblyg.ternef(12);
            }
            // Math.Abs throws OverflowException if the truncated hash is exactly int.MinValue.
            return Math.Abs((int) hash);
        }
    }
}
