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
        /// Per-step additive constants, one for each of the 64 steps.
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
        /// Left-rotation amounts for each step; each 16-step round repeats its own group of four
        /// amounts.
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

        /// <summary>
        /// The string is hashed as its UTF-8 bytes.
        /// </summary>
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
            byte[] array = Pad();
            // Number of 32-bit words in the padded message; each pass of the loop handles 16 of
            // them (one 64-byte block).
            uint num = (uint)(array.Length * 8) / 32u;
            for (uint num2 = 0u; num2 < num / 16; num2++)
            {
                LoadBlock(array, num2);
                ProcessBlock();
            }

            byte[] array2 = new byte[16];
            // Each state word is written in the byte order of BitConverter, which follows the
            // machine.
            Array.Copy(BitConverter.GetBytes(stateA), 0, array2, 0, 4);
            Array.Copy(BitConverter.GetBytes(stateB), 0, array2, 4, 4);
            Array.Copy(BitConverter.GetBytes(stateC), 0, array2, 8, 4);
            Array.Copy(BitConverter.GetBytes(stateD), 0, array2, 12, 4);
            return array2;
        }

        private void ProcessBlock()
        {
            uint num = 0u;
            uint num2 = stateA;
            uint num3 = stateB;
            uint num4 = stateC;
            uint num5 = stateD;
            uint num6 = 0u;
            int num7 = 0;
            for (int i = 0; i < 64; i++)
            {
                // Each 16-step round uses its own mixing function and its own order for picking
                // message words.
                switch (i / 16)
                {
                    case 0:
                        num6 = (num3 & num4) | (~num3 & num5);
                        num7 = i;
                        break;
                    case 1:
                        num6 = (num3 & num5) | (num4 & ~num5);
                        num7 = (5 * i + 1) % 16;
                        break;
                    case 2:
                        num6 = num3 ^ num4 ^ num5;
                        num7 = (3 * i + 5) % 16;
                        break;
                    case 3:
                        num6 = num4 ^ (num3 | ~num5);
                        num7 = 7 * i % 16;
                        break;
                }

                // Rotates the roles of the four working words: the old D becomes the new A, and
                // the newly computed word becomes B.
                uint num8 = num5;
                num = num2 + num6 + roundConstants[i] + blockWords[num7];
                // 32-bit rotate left; the shift amounts are always between 4 and 23, so neither
                // shift is by 0 or 32.
                num = (num << shiftAmounts[i]) | (num >> 32 - shiftAmounts[i]);
                num5 = num4;
                num4 = num3;
                num3 += num;
                num2 = num8;
            }

            // Adds this block's result into the running state, wrapping modulo 2^32.
            stateA += num2;
            stateB += num3;
            stateC += num4;
            stateD += num5;
        }

        private void LoadBlock(byte[] data, uint blockIndex)
        {
            uint num = blockIndex * 64;
            for (uint num2 = 0u; num2 < 64; num2 += 4)
            {
                // Assembles each word little-endian: the lowest-addressed byte becomes the lowest
                // 8 bits.
                blockWords[(int)(num2 / 4)] = (((uint)data[(int)(num + num2 + 3)] << 24) |
                                               ((uint)data[(int)(num + num2 + 2)] << 16) |
                                               ((uint)data[(int)(num + num2 + 1)] << 8) | data[(int)(num + num2)]);
            }
        }

        private byte[] Pad()
        {
            // Padding bits needed to bring the length to 448 mod 512. For a 3-byte message (24
            // bits) this is 424.
            int num = (448 - message.Length * 8 % 512 + 512) % 512;
            uint num2 = (uint)((num + 512) % 512);
            // If no padding would be needed, a full 512 bits is added instead, so there is always
            // room for the 0x80 marker byte.
            if (num2 == 0)
            {
                num2 = 512u;
            }

            ulong num3 = (ulong)message.Length * 8uL;
            // Message bytes, plus padding bytes, plus 8 length bytes. For 3 bytes: 3 + 53 + 8 =
            // 64, one block.
            uint num4 = (uint)((long)message.Length + (long)((ulong)(num2 / 8u)) + 8);
            byte[] array = new byte[num4];
            for (int i = 0; i < message.Length; i++)
            {
                array[i] = message[i];
            }

            ref byte reference = ref array[message.Length];
            // Sets the marker bit directly after the message; the rest of the padding stays zero.
            reference = (byte)(reference | 0x80);
            for (int num5 = 8; num5 > 0; num5--)
            {
                // Writes the bit length into the last 8 bytes, least significant byte first.
                array[num4 - num5] = (byte)((long)(num3 >> (8 - num5) * 8 & byte.MaxValue));
            }

            return array;
        }
    }
}
