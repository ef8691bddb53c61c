/*
 * Computes a 16-byte digest following the MD5 block layout. Pad appends a 1 bit, zeros and the
 * 64-bit bit length to reach a multiple of 64 bytes, LoadBlock reads each 64-byte block into
 * sixteen little-endian words, and ProcessBlock mixes them in 64 steps into four running state
 * words. ComputeHash runs these in that order and shares message, blockWords and the state words
 * with them through instance fields, so an instance serves one call at a time.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// http://www.ietf.org/rfc/rfc1321.txt
    /// </summary>
    internal sealed class Md5Hasher
    {
        /// <summary>
        /// Additive constant for each of ProcessBlock's 64 steps, indexed by step number.
        /// </summary>
        private readonly uint[] roundConstants = new uint[64]
        {
            3614090360u, 3905402710u, 606105819u, 3250441966u, 4118548399u, 1200080426u, 2821735955u, 4249261313u,
            1770035416u, 2336552879u, 4294925233u, 2304563134u, 1804603682u, 4254626195u, 2792965006u, 1236535329u,
            4129170786u, 3225465664u, 643717713u, 3921069994u, 3593408605u, 38016083u, 3634488961u, 3889429448u,
            568446438u, 3275163606u, 4107603335u, 1163531501u, 2850285829u, 4243563512u, 1735328473u, 2368359562u,
            4294588738u, 2272392833u, 1839030562u, 4259657740u, 2763975236u, 1272893353u, 4139469664u, 3200236656u,
            681279174u, 3936430074u, 3572445317u, 76029189u, 3654602809u, 3873151461u, 530742520u, 3299628645u,
            4096336452u, 1126891415u, 2878612391u, 4237533241u, 1700485571u, 2399980690u, 4293915773u, 2240044497u,
            1873313359u, 4264355552u, 2734768916u, 1309151649u, 4149444226u, 3174756917u, 718787259u, 3951481745u
        };

        /// <summary>
        /// Left-rotation count per step, all between 4 and 23, so the right shift by 32 minus the
        /// count in ProcessBlock stays in range.
        /// </summary>
        private readonly int[] shiftAmounts = new int[64]
        {
            7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20, 5, 9,
            14, 20, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15,
            21, 6, 10, 15, 21
        };

        private uint stateA;

        private uint stateB;

        private uint stateC;

        private uint stateD;

        private readonly uint[] blockWords = new uint[16];

        private byte[] message;

        public byte[] ComputeHash(string input)
        {
            return ComputeHash(Encoding.UTF8.GetBytes(input));
        }

        /// <summary>
        /// Each call starts from the state words of a new instance, so the same input always gives
        /// the same digest.
        /// </summary>
        public byte[] ComputeHash(byte[] input)
        {
            message = input;
            stateA = stateB = stateC = stateD = 0u;
            byte[] padded = Pad();
            // padded.Length is a multiple of 64, so wordCount/16 is the block count: 128 bytes
            // give 32 words, two blocks.
            uint wordCount = (uint)(padded.Length * 8) / 32u;
            for (uint blockIndex = 0u; blockIndex < wordCount / 16; blockIndex++)
            {
                LoadBlock(padded, blockIndex);
                ProcessBlock();
            }

            byte[] digest = new byte[16];
            // Digest bytes are state words A to D in order, each in BitConverter's machine byte
            // order.
            Array.Copy(BitConverter.GetBytes(stateA), 0, digest, 0, 4);
            Array.Copy(BitConverter.GetBytes(stateB), 0, digest, 4, 4);
            Array.Copy(BitConverter.GetBytes(stateC), 0, digest, 8, 4);
            Array.Copy(BitConverter.GetBytes(stateD), 0, digest, 12, 4);
            return digest;
        }

        private void ProcessBlock()
        {
            uint sum = 0u;
            uint a = stateA;
            uint b = stateB;
            uint c = stateC;
            uint d = stateD;
            uint mixed = 0u;
            int wordIndex = 0;
            for (int i = 0; i < 64; i++)
            {
                // Each 16-step round has its own mixing function and word order: step 17 reads
                // word (5*17+1)%16 = 6, step 33 word (3*33+5)%16 = 8, step 49 word 7*49%16 = 7.
                switch (i / 16)
                {
                    case 0:
                        mixed = (b & c) | (~b & d);
                        wordIndex = i;
                        break;
                    case 1:
                        mixed = (b & d) | (c & ~d);
                        wordIndex = (5 * i + 1) % 16;
                        break;
                    case 2:
                        mixed = b ^ c ^ d;
                        wordIndex = (3 * i + 5) % 16;
                        break;
                    case 3:
                        mixed = c ^ (b | ~d);
                        wordIndex = 7 * i % 16;
                        break;
                }

                uint oldD = d;
                sum = a + mixed + roundConstants[i] + blockWords[wordIndex];
                sum = (sum << shiftAmounts[i]) | (sum >> 32 - shiftAmounts[i]);
                d = c;
                c = b;
                // Only b takes the rotated sum; the other words shift one place, with the old d
                // moving into a.
                b += sum;
                a = oldD;
            }

            // Adding onto the state chains the blocks, so each block affects the final digest.
            stateA += a;
            stateB += b;
            stateC += c;
            stateD += d;
        }

        private void LoadBlock(byte[] data, uint blockIndex)
        {
            uint offset = blockIndex * 64;
            for (uint i = 0u; i < 64; i += 4)
            {
                blockWords[i / 4] = (((uint)data[offset + i + 3] << 24) |
                                     ((uint)data[offset + i + 2] << 16) |
                                     ((uint)data[offset + i + 1] << 8) | data[offset + i]);
            }
        }

        private byte[] Pad()
        {
            // Padding reaches 448 bits mod 512, leaving 64 bits for the length; a message already
            // at 448 gets a full 512 instead. Examples: 3 bytes give 3+53+8 = 64 bytes, 55 bytes
            // give 55+1+8 = 64, and 56 bytes give 56+64+8 = 128.
            int bitsTo448 = (448 - message.Length * 8 % 512 + 512) % 512;
            uint paddingBits = (uint)((bitsTo448 + 512) % 512);
            if (paddingBits == 0)
            {
                paddingBits = 512u;
            }

            ulong bitLength = (ulong)message.Length * 8uL;
            uint size = (uint)(message.Length + paddingBits / 8u + 8);
            byte[] padded = new byte[size];
            for (int i = 0; i < message.Length; i++)
            {
                padded[i] = message[i];
            }

            // The first padding byte gets a leading 1 bit; the rest of the new array is already
            // zero.
            padded[message.Length] |= 0x80;
            for (int i = 8; i > 0; i--)
            {
                // The bit length goes little-endian into the last 8 bytes: i=8 writes the low byte
                // at size-8, and i=1 writes the high byte at size-1.
                padded[size - i] = (byte)(bitLength >> (8 - i) * 8);
            }

            return padded;
        }
    }
}
