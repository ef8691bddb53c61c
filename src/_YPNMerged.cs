/*
 * Provides the helpers used for license and identity work. Base32Encoding turns bytes into text
 * over its alphabet and back. KeyChecksums reduces a string to a short code, and most of its
 * methods pass the raw bytes of a 64-bit total through Base32Encoding.Encode. MessageDigest
 * produces a 16-byte digest, which EnvironmentIdentity turns into a GUID string built from the
 * calling assembly's name. LicenseDetails copies the values of another hajijd into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Security;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Internal class. Do not use.
    /// </summary>

    internal static class Base32Encoding
    {
        /// <summary>
        /// Internal class. Do not use.
        /// </summary>
        public class Base32Exception : Exception { internal Base32Exception(string message) : base(message) { } }

        /// <summary>
        /// The static constructor derives mask and bitsPerChar from alphabet. mask = length - 1
        /// only works as a modulo, and bitsPerChar only equals log2 of the length, when the
        /// alphabet length is a power of two.
        /// </summary>
        private static readonly char[] alphabet;
        private static readonly int mask;
        private static readonly int bitsPerChar;
        /// <summary>
        /// Maps each alphabet character back to its position. If a character appears twice, its
        /// later position wins.
        /// </summary>
        private static readonly Dictionary<char, int> charIndex = new Dictionary<char, int>();
        private const string DefaultAlphabet = "-";
        static Base32Encoding()
        {
            alphabet = "-".ToCharArray();
            mask = alphabet.Length - 1;
            // For a power of two, the trailing-zero count is its base-2 logarithm. For example, 32
            // gives 5.
            bitsPerChar = CountTrailingZeros(alphabet.Length);
            // Create reverse dictionary mapping the characters to their position within the alphabet
            for (var index = 0; index < alphabet.Length; index++)
                charIndex[alphabet[index]] = index;
        }

        /// <summary>
        /// Finds the lowest set bit by binary search. The value is shifted left by 16, 8, 4 and 2,
        /// and each shift that stays nonzero is kept while the count drops. Trace for 32: count
        /// goes 31, 15, 7, skips the 4-step because the shift overflows to 0, then 5, and the final
        /// bit check subtracts nothing.
        /// </summary>
        private static int CountTrailingZeros(int value)
        {
            // Zero has no set bit, so the full width of 32 is returned.
            if (value == 0)
                return 32;
            const int maxCount = 31;
            var count = maxCount;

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
            // Settles the last single-bit step by subtracting bit 30 of the current value.
            return count - (int)((uint)(value << 1) >> 31);
        }

        /// <summary>
        /// Packs each character's alphabet index into an int buffer. A byte is emitted whenever
        /// eight or more bits are pending, and leftover bits below eight at the end are dropped.
        /// The byte count is floor(length * bitsPerChar / 8), so eight characters at five bits each
        /// give 40 bits, which is 5 bytes.
        /// </summary>
        public static byte[] Decode(
        string input)
        {
            input = input.Trim().Replace("-", "");
            input = System.Text.RegularExpressions.Regex.Replace(input, "(.{6})", "");
            // Uppercasing means lowercase input matches the alphabet entries, as long as those
            // entries are uppercase.
            input = input.ToUpper();
            // Empty input after the clean-up yields an empty array rather than an exception.
            if (input.Length == 0)
                return new byte[0];
            var length = input.Length;
            int byteCount = (length * bitsPerChar) / 8, outputIndex = 0;
            var output = new byte[byteCount];
            var buffer = 0;
            var bitsInBuffer = 0;
            var chars = input.ToCharArray();
            for (var index = 0; index < chars.Length; index++)
            {
                var character = chars[index];
                // Any character outside the alphabet stops decoding with a Base32Exception that
                // names the character.
                if (!charIndex.ContainsKey(character))
                    throw new Base32Exception("Character is not Base 32: " + character);
                buffer = buffer << (bitsPerChar & 0x1f);
                buffer |= charIndex[character] & mask;
                bitsInBuffer += bitsPerChar;
                if (bitsInBuffer >= 8)
                {
                    // Older bits drift off the top of the int. Only the eight bits just above the
                    // remaining count are read, and these are masked to one byte.
                    output[outputIndex++] = (byte)((buffer >> (bitsInBuffer - 8)) & 0xff);
                    bitsInBuffer -= 8;
                }
            }
            return output;
        }

        public static string Encode(
            byte[] input, bool omitPadding = false)
        {
            if (input.Length == 0)
                return "";
            // The 2^29-byte limit keeps input.Length * 8 within int range on the next line.
            if (input.Length >= 536870912)
                throw new ArgumentOutOfRangeException("inputBytes");
            // Rounds the bit count up to whole characters. For example, 5 bytes at five bits per
            // character need exactly 8 characters.
            var capacity = ((input.Length * 8) + bitsPerChar - 1) / (int)bitsPerChar;
            var builder = new StringBuilder(capacity);
            var nextIndex = 1;
            int buffer = input[0];
            var bitsLeft = 8;
            // Runs until every input bit has been emitted. The buffer is topped up one byte at a
            // time whenever fewer than bitsPerChar bits remain.
            while (bitsLeft > 0 || nextIndex < input.Length)
            {
                if (bitsLeft < bitsPerChar)
                {
                    if (nextIndex < input.Length)
                    {
                        buffer = buffer << 8;
                        buffer |= input[nextIndex++] & 0xff;
                        bitsLeft += 8;
                    }
                    else
                    {
                        // When input runs out, zeros are shifted in on the right to complete the
                        // final group. With one byte at five bits per character, the first
                        // character takes the top 5 bits, leaving 3. Two zero bits are then added,
                        // so the last character is the low 3 bits followed by 00.
                        var pad = bitsPerChar - bitsLeft;
                        buffer = buffer << (int)(pad & 0x1f);
                        bitsLeft += pad;
                    }
                }
                var index = (int)((buffer >> (bitsLeft - bitsPerChar)) & mask);
                bitsLeft -= bitsPerChar;
                builder.Append(alphabet[index]);
            }

            if (!omitPadding)
            {
                // Pads the output to a multiple of 8 characters with '='. When the length is
                // already a multiple, padding is 8 and an empty string is appended.
                var padding = 8 - (builder.Length % 8);
                if (padding > 0)
                {
                    builder.Append(new string('=', padding == 8 ? 0 : padding));
                }
            }

            return builder.ToString();
        }
    }

    /// <summary>
    /// Device Specific 
    /// </summary>
    
    internal static class EnvironmentIdentity
    {
        /// <summary>
        /// Get a set of properties about the environement this application is running in (for customizing licenses)
        /// </summary>
        /// <returns>UID based on this application environement</returns>

        public static string GetDeviceId()
        {
            // Any exception while building the identifier results in an empty string.
            try
            {
                return new DeviceId.awe().AddMachineName().AddOsVersion().AddUserName().ToString();
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Solution UID
        /// </summary>
        /// <returns>UID representing build ID in a GUID format</returns>
        public static string GetSolutionId()
        {
            var assembly = FindCallingAssembly();
            // Returns an empty string when no calling assembly qualifies.
            return assembly != null ? ComputeId(assembly.GetName().Name): "";
        }

        private static string ComputeId(string name)
        {
            // The 16-byte digest suits the Guid(byte[]) constructor, which requires exactly 16
            // bytes. "-RP" is appended only when the name contains the fixed marker text.
            var digest = new MessageDigest();
            var hash = digest.ComputeHash(Encoding.UTF8.GetBytes(name));
            var guid = new Guid(hash);
            return $"{guid}{(name.Contains("Eltaria") ? "-RP" : "")}";
        }

        private static Assembly FindCallingAssembly()
        {
            // Walks the frames from innermost outward. It returns the assembly of the first
            // declaring type that is neither hajiih's assembly nor one whose full name starts with
            // "System". Frames without a declaring type are passed over.
            var stackTrace = new StackTrace();
            for (var frameIndex = 0; frameIndex < stackTrace.FrameCount; frameIndex++)
            {

                var frame = stackTrace.GetFrame(frameIndex);
                // Get method of this frame
                var method = frame.GetMethod();
                //Get the type that declares the method
                var declaringType = method.DeclaringType;
                // No declaring type. Possibly a global function
                if (declaringType != null && (declaringType.Assembly != typeof(hajiih).Assembly && !declaringType.Assembly.FullName.StartsWith("System"))) 
                    return declaringType.Assembly; // Return the assemble info
            }

            return null;
        }

    } 

    /// <summary>
    /// Each checksum folds the characters into a ulong by repeated add and multiply, wrapping
    /// modulo 2^64 in the default unchecked context. The result is formatted either as Base32 of
    /// the eight BitConverter bytes or as decimal digits.
    /// </summary>
    internal static class KeyChecksums
    {

        public static string Checksum1(
            string input, int[] seeds)
        {
            var total = (ulong)0;
            for (var index = 0; index < input.Length; index++)
            {
                total += input[index];
                total *= 1;
            }

            // seeds[1] is XORed into the total, so seeds needs at least two elements. Only the
            // first six encoded characters are kept.
            return (Base32Encoding.Encode(BitConverter.GetBytes(total ^ (ulong)seeds[1]), false) + "=").Substring(0, 6);
        }

        public static string Checksum2(
            string input)
        {
            var total = (ulong)2;
            for (var index = 0; index < input.Length; index++)
            {
                // Walks the string from its last character back to its first.
                total += input[input.Length - 1 - index];
                total *= 3;
            }

            return (Base32Encoding.Encode(BitConverter.GetBytes(total), false) + "=").Substring(0, 6);
        }

        public static string Checksum3(
            string input)
        {
            var total = (ulong)4;
            for (var index = 0; index < input.Length; index++)
            {
                total += input[index];
                total *= 5;
            }

            // "D18" zero-pads to at least 18 digits. A ulong can reach 20 digits, so larger totals
            // are cut to their leading 18.
            return (total.ToString("D18") + "=").Substring(0, 18);
        }

        public static string Checksum4(
            string input, int[] seeds)
        {
            // Reads seeds[3], so seeds needs at least four elements. The result is the first 8 of
            // the zero-padded digits.
            var total = (ulong)6 + (ulong)seeds[3];
            for (var index = 0; index < input.Length; index++)
            {
                total += input[index];
                total *= 7;
            }

            return (total.ToString("D18") + "=").Substring(0, 8);
        }

        public static string Checksum5(
            string input, int[] seeds)
        {
            var total = (ulong)8;
            for (var index = 0; index < input.Length; index++)
            {
                // seeds[0] is added again before every character, so it also goes through each
                // multiplication.
                total += (ulong)seeds[0];
                total += input[index];
                total *= 9;
            }
            return (Base32Encoding.Encode(BitConverter.GetBytes(total), false) + "=").Substring(0, 6);
        }

        public static string Checksum6(
            string input, int[] seeds)
        {

            // The start value combines seeds[3] and seeds[0] with the wrapping ulong arithmetic
            // used throughout.
            var total = (ulong)6 + (ulong)seeds[3] - (ulong)seeds[0];
            for (var index = 0; index < input.Length; index++)
            {
                total += input[index];
                total *= 10;
            }

            return (Base32Encoding.Encode(BitConverter.GetBytes(total), false) + "=").Substring(0, 6);
        }

        public static int Checksum7(
            string input, int[] seeds)
        {
            var total = (ulong)11;

            for (var index = 0; index < input.Length; index++)
            {
                // Before each read, the index moves ahead by one extra whenever it is a multiple
                // of seeds[1]. The characters are read from the end of the string backward.
                index = index + (index % seeds[1] == 0 ? 1 : 0);
                total += input[(input.Length - 1) - index];
                total *= 12;
            }
            // The cast keeps the low 32 bits of the total before the absolute value is taken.
            return Math.Abs( (int)total);
        }
    }

    /// <summary>
    /// Follows the MD5 layout: padding to 512-bit blocks, four rounds of 16 steps per block, and a
    /// little-endian 16-byte output. ComputeHash stores the input in the message field, which
    /// PadMessage then reads, and the state fields carry across blocks. As a result, one instance
    /// handles one hash at a time.
    /// </summary>
    internal sealed class MessageDigest
    {
        // Member variables
        private readonly uint[] additiveConstants;   // per-step additive constants
        private readonly int[] shiftAmounts;   // per-step rotation amounts
        private uint stateA,   // digest state
                     stateB,
                     stateC,
                     stateD;
        private readonly uint[] blockWords;   // words of the current block
        private byte[] message;         // Current message

        /// <summary>
        /// Compute hash Value
        /// </summary>
        /// <param name="text">message</param>
        /// <returns>digest of message</returns>
        public byte[] ComputeHash(
            string text)           // Input string
        {
            return ComputeHash(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Compute Hash
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public byte[] ComputeHash(
            byte[] input)
        {
            // Pad the message to a multiple of 512 bits

            message = input;
            var padded = PadMessage();
            // The padded length is a multiple of 64 bytes, so wordCount / 16 is the number of
            // blocks. For example, 128 bytes give 32 words, which is 2 blocks.
            var wordCount = (uint)(padded.Length * 8 / 32);

            // Process all the 64-byte blocks in the buffer
            for (uint blockIndex = 0; blockIndex < wordCount / 16; blockIndex++)
            {
                LoadBlock(padded, blockIndex);
                TransformBlock();
            }
            var digest = new byte[16]; // Create the resulting buffer
            // The digest is the four state words written one after another in BitConverter byte
            // order.
            Array.Copy(BitConverter.GetBytes(stateA), 0, digest, 0, 4);  // First 4 bytes
            Array.Copy(BitConverter.GetBytes(stateB), 0, digest, 4, 4); // 2nd 4 bytes
            Array.Copy(BitConverter.GetBytes(stateC), 0, digest, 8, 4); // 3rd 4 bytes
            Array.Copy(BitConverter.GetBytes(stateD), 0, digest, 12, 4); // 4th 4 bytes
            return digest;          // Return the digest
        }

        /// <summary>
        /// Munge the data
        /// </summary>
        private void TransformBlock()
        {
            // These are the scratch variables

            uint temp,
                 a    = stateA,
                 b    = stateB,
                 c    = stateC,
                 d    = stateD,
                 mixed = 0,
                 wordIndex = 0;

            // Calculate the 64 values
            for (var step = 0; step < 64; step++)
            {
                // Each quarter of the 64 steps uses its own mixing function and word-selection
                // rule.
                if (step >= 0 && step <= 15)
                {
                    mixed = (b & c) | (~b & d);
                    wordIndex = (uint)(step);
                }
                else if (step >= 16 && step <= 31)
                {
                    mixed = (b & d) | (c & ~d);
                    // In round two, word (5 * step + 1) % 16 is used. For example, step 16 selects
                    // word 81 % 16 = 1.
                    wordIndex = (uint)(((5 * step) + 1) % 16);
                }
                else if (step >= 32 && step <= 47)
                {
                    mixed = b ^ c ^ d;
                    wordIndex = (uint)((3 * step + 5) % 16);
                }
                else if (step >= 48 && step <= 63)
                {
                    mixed = c ^ (b | ~d);
                    wordIndex = (uint)((7 * step) % 16);
                }

                var saved = d;
                temp = a + mixed + additiveConstants[step] + blockWords[wordIndex];
                // Rotates left by this step's shift amount. Masking keeps both shift counts within
                // 0–31.
                temp = (temp << (shiftAmounts[step] & 0x1f)) | (temp >> (32 - shiftAmounts[step] & 0x1f));
                // The registers rotate so that each step feeds the next, with the new value
                // entering b.
                a = saved;
                d = c;
                c = b;
                b += temp;
            }
            // Adding onto the running state chains this block's result into the next block.
            stateA += a;    // Update the buffers
            stateB += b;
            stateC += c;
            stateD += d;
        }

        /// <summary>
        /// Shifting the block index left by 6 turns it into a byte offset, so block 2 starts at
        /// byte 128. Each word is then assembled little-endian from four bytes.
        /// </summary>
        private void LoadBlock(
            byte[] data, uint blockIndex)
        {
            // Convert the 512-bit block to 16 integers
            blockIndex <<= 6;
            for (uint offset = 0; offset < 64; offset += 4)
            {
                blockWords[(int)(offset >> 2)] = ((uint)data[(int)blockIndex + ((int)offset + 3)] << 24)
                                        | ((uint)data[(int)blockIndex + ((int)offset + 2)] << 16)
                                        | ((uint)data[(int)blockIndex + ((int)offset + 1)] << 8)
                                        | data[(int)(blockIndex + offset)];
            }
        }

        /// <summary> 
        /// Padding algorithm
        /// </summary>
        /// <returns></returns>
        private byte[] PadMessage()
        {
            byte[] padded;
            ulong bitLength;
            // Pads so that the length, plus 8 bytes for the bit count, is a multiple of 64. A
            // 3-byte message gets 424 bits of padding, for 64 bytes in total. A 56-byte message
            // computes 0 bits, which becomes a full 512-bit block, for 128 bytes in total.
            var padBits = 448 - (message.Length * 8) % 512;
            // Adjust to be a multiple of 64
            var paddingBits = (uint)((padBits + 512) % 512);
            if (paddingBits == 0)
                paddingBits = (uint)512;

            var totalLength = (uint)(message.Length + (paddingBits / 8) + 8);

            // Add the right number of bytes
            padded = new byte[totalLength];
            for (var index = 0; index < message.Length; index++)
                padded[index] = message[index];

            // There is always at least one padding byte, so the 0x80 marker fits directly after
            // the message.
            padded[message.Length] |= 0x80; // Add the 0x80 following the string

            // Add the bit count at the end of the block. 
            bitLength = (ulong)message.Length * 8;

            // Writes the bit length little-endian into the last eight bytes. The step with index 8
            // puts the lowest byte at totalLength - 8.
            for (var index = 8; index > 0; index--)
                padded[totalLength - index] = (byte)((bitLength >> ((8 - index) * 8)) & (0x100 - 1));

            return padded; // Return the buffer
        }
    }

    /// <summary>
    /// Copies the values of an existing hajijd. oqcnxe takes source.rhchpv, while rhchpv itself is
    /// set to an empty string.
    /// </summary>
    internal class LicenseDetails : hajijd
    {
        public Assembly rhchpt { get; }
        public DateTime rhchpu { get; }
        public string rhchpv { get; }
        public string oqcnxe { get; }
        public string rhchpw { get; }
        public string rhchpx { get; }
        public string rhchpy { get; }
        public string rhchpz { get; }
        public LicenseDetails(
            hajijd source)
        {
            rhchpt = source.rhchpt;
            rhchpz = source.rhchpz;
            rhchpx = source.rhchpx;
            rhchpy = source.rhchpy;
            rhchpw = source.rhchpw;
            oqcnxe = source.rhchpv;
            rhchpu = source.rhchpu;
            rhchpv = "";
        }
    }
}
