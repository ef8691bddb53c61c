/*
 * ComputeHash stores the message and resets the four state words, Pad builds a padded copy, and
 * each 64-byte block is read into sixteen words by LoadBlock and mixed by ProcessBlock, which adds
 * its result back into the state. The digest is the four state words in BitConverter byte order, A
 * first. Because message, state and block are instance fields rewritten on every call, one
 * instance must not hash on two threads at once.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// MD5 over a whole byte array at once; each call overwrites the stored message and starts
    /// from the MD5 initial state words.
    /// </summary>
    internal sealed class Md5Hasher
    {
        /// <summary>
        /// Indexed by step number 0 to 63, as is shiftAmounts; block holds the sixteen words of the
        /// block being mixed.
        /// </summary>
        private readonly uint[] roundConstants;
        private readonly int[] shiftAmounts;
        private uint stateA;
        private uint stateB;
        private uint stateC;
        private uint stateD;
        private readonly uint[] block;
        private byte[]? message;

        public byte[] ComputeHash(string input)
        {
            return ComputeHash(Encoding.UTF8.GetBytes(input));
        }

        public byte[] ComputeHash(byte[] input)
        {
            message = input;
            stateA = 0x67452301;
            stateB = 0xefcdab89;
            stateC = 0x98badcfe;
            stateD = 0x10325476;
            var paddedInput = Pad();
            // Padded length is always a multiple of 64 bytes, so wordCount / 16 is the block
            // count, for example 128 bytes → 32 words → 2 blocks.
            var wordCount = (uint)(paddedInput.Length * 8) / 32;
            for (uint blockIndex = 0; blockIndex < wordCount / 16; blockIndex++)
            {
                LoadBlock(paddedInput, blockIndex);
                ProcessBlock();
            }

            var hash = new byte[16];
            Array.Copy(BitConverter.GetBytes(stateA), 0, hash, 0, 4);
            Array.Copy(BitConverter.GetBytes(stateB), 0, hash, 4, 4);
            Array.Copy(BitConverter.GetBytes(stateC), 0, hash, 8, 4);
            Array.Copy(BitConverter.GetBytes(stateD), 0, hash, 12, 4);
            return hash;
        }

        private void ProcessBlock()
        {
            var a = stateA;
            var b = stateB;
            var c = stateC;
            var d = stateD;
            var g = 0u;
            var f = 0;
            for (var i = 0; i < 64; i++)
            {
                // Four rounds of 16 steps, each with its own bit function and message-word order;
                // for example step 17 reads word (5 * 17 + 1) % 16 = 6.
                if (i >= 0 && i <= 15)
                {
                    g = (b & c) | (~b & d);
                    f = i;
                }
                else if (i >= 16 && i <= 31)
                {
                    g = (b & d) | (c & ~d);
                    f = ((5 * i) + 1) % 16;
                }
                else if (i >= 32 && i <= 47)
                {
                    g = b ^ c ^ d;
                    f = ((3 * i) + 5) % 16;
                }
                else if (i >= 48 && i <= 63)
                {
                    g = c ^ (b | ~d);
                    f = (7 * i) % 16;
                }

                // Rotates the working registers: a takes old d, d takes c, c takes b, and b gains
                // the rotated sum.
                var h = d;
                d = c;
                c = b;
                var j = a + g + roundConstants[i] + block[f];
                // Left rotation by shiftAmounts[i]; the & 31 masks keep both shift counts within 0
                // to 31.
                j = (j << (shiftAmounts[i] & 31)) | (j >> (32 - shiftAmounts[i] & 31));
                b = b + j;
                a = h;
            }

            stateA += a;
            stateB += b;
            stateC += c;
            stateD += d;
        }

        private void LoadBlock(byte[] input, uint blockIndex)
        {
            // Each block is 64 bytes, so the byte offset is blockIndex * 64.
            var offset = blockIndex << 6;
            for (uint i = 0; i < 64; i += 4)
            {
                // Assembles each word little-endian, lowest-addressed byte in the low bits.
                block[i >> 2] = ((uint)input[offset + (i + 3)] << 24)
                                | ((uint)input[offset + (i + 2)] << 16)
                                | ((uint)input[offset + (i + 1)] << 8)
                                | input[offset + i];
            }
        }

        private byte[] Pad()
        {
            // Finds the bits needed to reach 448 modulo 512; a 3-byte message needs 424 bits,
            // giving 3 + 53 + 8 = 64 bytes, while a 56-byte message needs 0, raised to 512, giving
            // 128 bytes.
            var bitsModulo512 = 448 - ((message.Length * 8) % 512);
            var bitsToAdd = (uint)((bitsModulo512 + 512) % 512);
            if (bitsToAdd == 0)
            {
                bitsToAdd = 512;
            }

            var size = (uint)(message.Length + (long)(bitsToAdd / 8) + 8);
            var paddedData = new byte[size];
            var length = (ulong)message.Length * 8;
            for (var i = 0; i < message.Length; i++)
            {
                paddedData[i] = message[i];
            }

            // The 0x80 marker byte always has room because at least 8 padding bits are added.
            paddedData[message.Length] |= 128;
            // Writes the bit length little-endian into the last 8 bytes; i = 8 places the lowest
            // byte at size - 8.
            for (var i = 8; i > 0; i--)
            {
                paddedData[size - i] = (byte)((length >> (((8 - i) * 8) & 63)) & 255);
            }

            return paddedData;
        }
    }
}
