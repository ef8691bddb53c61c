/*
 * Computes a 16-byte digest of a string or byte array following the MD5 layout. The input is
 * padded to a multiple of 64 bytes that ends with its bit length, each 64-byte block is read into
 * sixteen little-endian words, and 64 mixing steps fold each block into four 32-bit state words.
 * The message, block buffer and state are instance fields shared by the private steps, so jqenuq
 * must run padding first and then load and process each block in turn. Because of this, one
 * instance should not serve two calls at the same time.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    internal sealed class dsjpdb
    {
        /// <summary>
        /// Set at the start of jqenuq so that PadMessage can read the current input.
        /// </summary>
        private byte[] message;

        private readonly uint[] sineTable;
        private readonly int[] shiftAmounts;

        private uint stateA;
        private uint stateB;
        private uint stateC;
        private uint stateD;

        private readonly uint[] blockWords;

        public byte[] jqenup(string text)
        {
            return jqenuq(Encoding.UTF8.GetBytes(text));
        }

        public byte[] jqenuq(byte[] data)
        {
            byte[] padded;
            uint blockCount;
            uint block;

            // init global vars
            message = data;

            padded = PadMessage();
            // The padded length is always a multiple of 64 bytes. For example, a 3-byte input pads
            // to 64 bytes and gives one block.
            blockCount = (uint)(padded.Length * 8) / 512;

            for (block = 0; block < blockCount; block++)
            {
                LoadBlock(padded, block);
                ProcessBlock();
            }

            byte[] digest = new byte[16];

            Array.Copy(BitConverter.GetBytes(stateA), 0, digest, 0, 4);
            Array.Copy(BitConverter.GetBytes(stateB), 0, digest, 4, 4);
            Array.Copy(BitConverter.GetBytes(stateC), 0, digest, 8, 4);
            Array.Copy(BitConverter.GetBytes(stateD), 0, digest, 12, 4);
            return digest;
        }

        private void ProcessBlock()
        {
            uint rotated;

            uint a = stateA;
            uint b = stateB;
            uint c = stateC;
            uint d = stateD;
            uint mix = 0;
            int wordIndex = 0;
            int i;

            
            // The 64 steps fall into four groups of 16, each with its own mixing function and
            // word-order formula. For example, step 17 reads word (5*17+1)%16 = 6.
            for (i = 0; i < 64; i++)
            {
                if (i >= 0 && i <= 15)
                {
                    mix = (b & c) | ((~b) & d);
                    wordIndex = i;
                }
                else if (i >= 16 && i <= 31)
                {
                    mix = (b & d) | (c & (~d));
                    wordIndex = (5 * i + 1) % 16;
                }
                else if (i >= 32 && i <= 47)
                {
                    mix = b ^ c ^ d;
                    wordIndex = (3 * i + 5) % 16;
                }
                else if (i >= 48 && i <= 63)
                {
                    mix = c ^ (b | (~d));
                    wordIndex = (7 * i) % 16;
                }

                // The registers rotate: d takes c, c takes b, a takes the old d, and only b
                // receives the rotated sum. The old d must therefore be saved before it is
                // overwritten.
                uint previousD = d;
                rotated = a + mix + sineTable[i] + blockWords[wordIndex];
                d = c;
                c = b;
                b = b + ((rotated << shiftAmounts[i]) | (rotated >> (32 - shiftAmounts[i])));
                a = previousD;
            }

            // Adding each block's result into the running state chains the blocks, so the final
            // digest depends on every block.
            stateA += a;
            stateD += d;
            stateC += c;
            stateB += b;
        }

        // put bytes of data into a 16 word array
        private void LoadBlock(byte[] data,
                            uint blockIndex)
        {
            // 16 words of 4 bytes (512)
            blockIndex *= 64;

            for (uint i = 0; i < 64; i += 4)
            {
                // Bytes are assembled least significant first, so the bytes 01 02 03 04 form the
                // word 0x04030201.
                blockWords[i >> 2] = (uint)(data[blockIndex + (i + 3)] << 24 |
                                        data[blockIndex + (i + 2)] << 16 |
                                        data[blockIndex + (i + 1)] << 8 |
                                        data[blockIndex + i]);
            }
        }

        private byte[] PadMessage()
        {
            // Padding brings the bit length to 448 mod 512, which leaves 64 bits for the length. A
            // 56-byte input is already at 448 bits, so it gets a full 512 bits of padding and a
            // total of 56+64+8 = 128 bytes, because the 0x80 marker still needs room.
            int padBits = 448 - ((message.Length * 8) % 512);
            uint paddingBits = (uint)((padBits + 512) % 512);
            uint totalLength;
            byte[] padded;
            ulong messageBits;

            if (paddingBits == 0) paddingBits = 512;

            totalLength = (uint)(message.Length + (paddingBits / 8) + 8);

            // initialize padded input
            padded = new byte[totalLength];
            // last 8 bytes hold the message length in bits
            messageBits = (ulong)(message.Length * (long)8);

            for (int i = 0; i < message.Length; i++)
            {
                padded[i] = message[i];
            }

            // paddingBits is always at least 8, so the marker byte right after the data stays
            // within the array.
            padded[message.Length] |= 0x80;

            for (int i = 8; i > 0; i--)
            {
                // The bit length is written least significant byte first into the final 8 bytes.
                padded[totalLength - i] = (byte)((messageBits >> ((8 - i) * 8)) & 0xff);
            }

            return padded;
        }
    }
}
