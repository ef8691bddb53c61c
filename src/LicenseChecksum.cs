/*
 * Derives short check strings and one integer from an input string using polynomial hashes. Each
 * method starts from its own constant, folds in each character code by add-then-multiply with
 * ulong wrap-around, and most then format the 64-bit sum as unpadded Base32.Encode of its
 * BitConverter bytes or as zero-padded decimal, append a fixed suffix and cut to a fixed length.
 * Methods that take seeds read fixed positions (index 0, 1 or 3), so the array must have at least
 * that many elements.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseChecksum
    {
        public static string ChecksumA(string input, int[] seeds)
        {
            var sum = (ulong)6L;
            for (var i = 0; i < input.Length; i++)
            {
                sum += (ulong)input[i];
                sum *= 37L;
            }
            // The 8 bytes come in machine byte order; at 5 bits per character they give 13
            // characters, so the first 6 always exist and the empty suffix changes nothing.
            return (Base32.Encode(BitConverter.GetBytes(sum ^ (ulong)seeds[1]), true) + "").Substring(0, 6);
        }
        public static string ChecksumB(string input)
        {
            var sum = (ulong)36L;
            for (var i = 0; i < input.Length; i++)
            {
                // Reads the characters from last to first.
                sum += (ulong)input[input.Length - 1 - i];
                sum *= 31L;
            }
            return (Base32.Encode(BitConverter.GetBytes(sum), true) + "Kp8").Substring(0, 6);
        }
        public static string ChecksumC(string input)
        {
            var sum = (ulong)25L;
            for (var i = 0; i < input.Length; i++)
            {
                sum += (ulong)input[i];
                sum *= 43L;
            }
            // D15 left-pads with zeros to 15 digits; a 15-digit sum plus "a0y" is exactly 18
            // characters, while a longer sum of up to 20 digits pushes the suffix partly or wholly
            // out.
            return (sum.ToString("D15") + "a0y").Substring(0, 18);
        }
        public static string ChecksumD(string input, int[] seeds)
        {
            var sum = (ulong)48L + (ulong)seeds[3];
            for (var i = 0; i < input.Length; i++)
            {
                sum += (ulong)input[i];
                sum *= 23L;
            }
            // D23 always gives 23 digits because a ulong has at most 20, so the result is the
            // first 8 digits, beginning with at least three zeros, and "d4" never survives.
            return (sum.ToString("D23") + "d4").Substring(0, 8);
        }
        public static string ChecksumE(string input, int[] seeds)
        {
            var sum = (ulong)61L;
            for (var i = 0; i < input.Length; i++)
            {
                // seeds[0] is added once per character, not once overall.
                sum += (ulong)seeds[0];
                sum += (ulong)input[i];
                sum *= 7L;
            }
            return (Base32.Encode(BitConverter.GetBytes(sum), true) + "tx").Substring(0, 6);
        }
        public static string ChecksumF(string input, int[] seeds)
        {
            // Under default unchecked arithmetic, a negative seed or seeds[0] above 48 + seeds[3]
            // wraps modulo 2^64.
            var sum = (ulong)48L + (ulong)seeds[3] - (ulong)seeds[0];
            for (var i = 0; i < input.Length; i++)
            {
                sum += (ulong)input[i];
                sum *= 17L;
            }
            return (Base32.Encode(BitConverter.GetBytes(sum), true) + "3po").Substring(0, 6);
        }
        public static int ChecksumNumber(string input, int[] seeds)
        {
            var sum = (ulong)50L;
            for (var i = 0; i < input.Length; i++)
            {
                // Whenever i is a multiple of seeds[1] the index skips ahead one; i = 0 always
                // qualifies, so the first character read is the second-to-last, and seeds[1] of
                // zero throws DivideByZeroException.
                if (i % seeds[1] == 0)
                    i += 1;
                sum += (ulong)input[input.Length - 1 - i];
                sum *= 41L;
            }
            // The cast keeps only the low 32 bits of the sum.
            return Math.Abs((int)sum);
        }
    }
}
