/*
 * Computes an MD5-style digest of a string or byte array. ComputeHash stores the input in message,
 * PadMessage builds a longer buffer holding the message, a marker byte and the bit length,
 * LoadBlock unpacks each block of that buffer into words, and ProcessBlock mixes those words into
 * the four state values. The digest is then assembled from the bytes of the four state values.
 * Calls share the message, words and state fields, so one instance cannot hash two inputs at once.
 */
using System;
using System.IO.Compression;
using System.Text;
using System.Collections.Concurrent;

namespace Iron.WebScraper.Extensions
{
    internal sealed class Md5Digest
    {
        private readonly uint[] roundConstants;
        private readonly int[] shiftAmounts;
        private uint stateA;
        private uint stateB;
        private uint stateC;
        private uint stateD;
        private readonly uint[] words;
        private byte[] message;
        public byte[] ComputeHash(string text)
        {
            // The text is encoded as UTF-8 first, so the digest is over those bytes; a null string
            // throws from GetBytes.
            return ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
        }

        public byte[] ComputeHash(byte[] data)
        {
            byte[] padded = null;
            uint blockBits = 0;
            uint blockIndex = 0;
            // The input goes into the message field because PadMessage reads it from there, not
            // from a parameter.
            message = data;
            int state = cnblyg.ternee(4) ^ cnblyg.ternee(529);
            // This loop pads the message, sets blockIndex and derives blockBits; which case runs
            // next is set by XORing state with cnblyg.ternee(529), ending at 76.
            while (state != 76)
            {
                switch (state)
                {
                    case 72:
                        padded = PadMessage();
                        state = 1;
                        break;
                    case 73:
                        blockIndex = (uint)cnblyg.ternee(1);
                        state = cnblyg.ternee(2);
                        break;
                    case 74:
                        state = 0;
                        break;
                    case 75:
                        // blockBits depends on padded, so PadMessage must already have run when
                        // this case executes.
                        blockBits = (uint)(padded.Length * cnblyg.ternee(16)) / (uint)cnblyg.ternee(24);
                        state = 3;
                        break;
                    default:
                        state = cnblyg.ternee(4);
                        break;
                }

                state ^= cnblyg.ternee(529);
            }

            // Each pass loads one block into words and then mixes it into the state; ProcessBlock
            // reads words exactly as LoadBlock left them.
            for (; blockIndex < blockBits / (uint)cnblyg.ternee(995); blockIndex += (uint)cnblyg.ternee(0))
            {
                LoadBlock(padded, blockIndex);
                ProcessBlock();
            }

            // The digest is filled by copying bytes of each state value into its own slot of the
            // output array, in BitConverter's byte order for the machine.
            byte[] digest = new byte[cnblyg.ternee(995)];
            int step = cnbllz.vmpmpi(38) ^ cnblyg.ternee(1072);
            while (step != -64)
            {
                switch (step)
                {
                    case -69:
                        Array.Copy(BitConverter.GetBytes(stateA), cnblyg.ternee(1), digest, cnblyg.ternee(1), cnblyg.ternee(13));
                        step = cnblww.bcolry(50);
                        break;
                    case -68:
                        Array.Copy(BitConverter.GetBytes(stateD), cnblyg.ternee(1), digest, cnblyg.ternee(37), cnblyg.ternee(13));
                        step = -123;
                        break;
                    case -67:
                        Array.Copy(BitConverter.GetBytes(stateB), cnblyg.ternee(1), digest, cnblyg.ternee(13), cnblyg.ternee(13));
                        step = -5;
                        break;
                    case -66:
                        Array.Copy(BitConverter.GetBytes(stateC), cnblyg.ternee(1), digest, cnblyg.ternee(16), cnblyg.ternee(13));
                        step = -7;
                        break;
                    case -65:
                        step = -6;
                        break;
                    default:
                        step = cnbllz.vmpmpi(38);
                        break;
                }

                step ^= cnblyg.ternee(1072);
            }

            return digest;
        }

        /// <summary>
        /// Runs every round for one block on working copies a, b, c, d and then adds them into the
        /// state fields; adding instead of assigning carries each block's result into the next.
        /// </summary>
        private void ProcessBlock()
        {
            uint temp = 0;
            uint a = stateA;
            uint b = stateB;
            uint c = stateC;
            uint d = stateD;
            uint mixed = (uint)cnblyg.ternee(1);
            int wordIndex = cnblyg.ternee(1);
            int round;
            for (round = cnblyg.ternee(1); round < cnblyg.ternee(20); round += cnblyg.ternee(0))
            {
                // The round number selects one of the four MD5 auxiliary functions and a rule for
                // the word to read: the first range reads the word at the round number itself, the
                // later ranges derive it from the round with a multiply, add and modulo.
                if (round >= cnblyg.ternee(1) && round <= cnblyg.ternee(1046))
                {
                    mixed = b & c | ~b & d;
                    wordIndex = round;
                }
                else if (round >= cnblyg.ternee(995) && round <= cnblyg.ternee(639))
                {
                    mixed = b & d | c & ~d;
                    wordIndex = (cnblyg.ternee(14) * round + cnblyg.ternee(0)) % cnblyg.ternee(995);
                }
                else if (round >= cnblyg.ternee(24) && round <= cnblyg.ternee(1047))
                {
                    mixed = b ^ c ^ d;
                    wordIndex = (cnblyg.ternee(3) * round + cnblyg.ternee(14)) % cnblyg.ternee(995);
                }
                else if (round >= cnblyg.ternee(348) && round <= cnblyg.ternee(482))
                {
                    mixed = c ^ (b | ~d);
                    wordIndex = cnblyg.ternee(15) * round % cnblyg.ternee(995);
                }

                // saved keeps d before the rotation below overwrites it, and it becomes the new a,
                // so the four values move one place each round.
                uint saved = d;
                int step = cnblyg.ternee(1) ^ cnblyg.ternee(1070);
                // One round step: temp sums a, mixed, the round constant and the selected word, is
                // rotated by shiftAmounts[round] and added into b, while c takes b and d takes c.
                // Transitions come from XORing with cnblyg.ternee(1070), ending at 75.
                while (step != 75)
                {
                    switch (step)
                    {
                        case 68:
                            d = c;
                            step = 12;
                            break;
                        case 69:
                            // A left rotation: shifting left by the amount and right by the
                            // complementary count, both masked, then ORing them wraps the high
                            // bits around to the bottom.
                            temp = temp << (shiftAmounts[round] & cnblyg.ternee(639)) | temp >> (cnblyg.ternee(24) - shiftAmounts[round] & cnblyg.ternee(639));
                            step = 3;
                            break;
                        case 70:
                            temp = a + mixed + roundConstants[round] + words[wordIndex];
                            step = 1;
                            break;
                        case 71:
                            b += temp;
                            step = 14;
                            break;
                        case 72:
                            c = b;
                            step = cnblyg.ternee(4);
                            break;
                        case 73:
                            step = 13;
                            break;
                        case 74:
                            a = saved;
                            step = 15;
                            break;
                        default:
                            step = cnblyg.ternee(1);
                            break;
                    }

                    step ^= cnblyg.ternee(1070);
                }
            }

            stateA += a;
            int finish = cnblyg.ternee(4) ^ cnblyg.ternee(1071);
            while (finish != 72)
            {
                switch (finish)
                {
                    case 68:
                        stateB += b;
                        finish = 0;
                        break;
                    case 69:
                        finish = 3;
                        break;
                    case 70:
                        stateC += c;
                        finish = cnblyg.ternee(0);
                        break;
                    case 71:
                        stateD += d;
                        finish = 14;
                        break;
                    default:
                        finish = cnblyg.ternee(4);
                        break;
                }

                finish ^= cnblyg.ternee(1071);
            }
        }

        private void LoadBlock(byte[] data, uint offset)
        {
            // offset arrives as a block number and is shifted left to become a byte offset into
            // data.
            offset = offset << cnblyg.ternee(2);
            // Each pass packs four bytes of data into one word, with the byte at offset + i in the
            // lowest bits and the other three shifted up by cnblyg.ternee amounts.
            for (uint i = (uint)cnblyg.ternee(1); i < (uint)cnblyg.ternee(1041); i += (uint)cnblyg.ternee(13))
                words[(int)(i >> cnblyg.ternee(4))] = (uint)data[(int)offset + ((int)i + cnblyg.ternee(3))] << cnblyg.ternee(100)
                    | (uint)data[(int)offset + ((int)i + cnblyg.ternee(4))] << cnblyg.ternee(995)
                    | (uint)data[(int)offset + ((int)i + cnblyg.ternee(0))] << cnblyg.ternee(16)
                    | data[(int)(offset + i)];
        }

        /// <summary>
        /// Builds a buffer with the message bytes, a marker after them, zero fill and the bit
        /// length at the end, so its size divides into whole blocks.
        /// </summary>
        private byte[] PadMessage()
        {
            byte[] padded = null;
            ulong bitLength = 0;
            int index = 0;
            // remainder is the bits missing to reach the padding boundary; adding the modulus and
            // reducing again keeps it non-negative, and zero is raised to a full modulus instead.
            int remainder = cnblyg.ternee(1048) - message.Length * cnblyg.ternee(16) % cnblyg.ternee(1049);
            uint paddingBits = (uint)((remainder + cnblyg.ternee(1049)) % cnblyg.ternee(1049));
            if (paddingBits == 0u)
                paddingBits = (uint)cnblyg.ternee(1049);
            uint paddedLength = (uint)(message.Length + (long)(ulong)(paddingBits / (uint)cnblyg.ternee(16)) + cnblyg.ternee(16));
            int phase = cnblyg.ternee(0);
            int step = -14 ^ cnblyg.ternee(540);
            bool moved;
            while (step != -71 || phase != 75)
            {
                switch (step)
                {
                    case -73:
                        step = cnbllz.vmpmpi(33);
                        break;
                    case -72:
                        phase = cnblyg.ternee(0);
                        step = -14;
                        break;
                    case -71:
                        moved = true;
                        switch (phase)
                        {
                            case 71:
                                index = cnblyg.ternee(1);
                                phase = 2;
                                break;
                            case 72:
                                // The length is multiplied in ulong, so a large message does not
                                // overflow an int product.
                                bitLength = (ulong)message.Length * (ulong)cnblyg.ternee(16);
                                phase = 3;
                                break;
                            case 73:
                                phase = cnblyg.ternee(1);
                                break;
                            case 74:
                                padded = new byte[(int)paddedLength];
                                phase = 14;
                                break;
                            default:
                                moved = false;
                                break;
                        }

                        if (moved)
                        {
                            phase ^= cnblyg.ternee(534);
                            step = cnblww.bcolry(54);
                        }
                        else
                        {
                            step = -16;
                        }

                        break;
                    case -70:
                        phase ^= cnblyg.ternee(534);
                        step = cnblww.bcolry(54);
                        break;
                    default:
                        step = cnblww.bcolry(54);
                        break;
                }

                step ^= cnblyg.ternee(540);
            }

            // The message is copied to the start of padded; the rest stays zero from allocation.
            for (; index < message.Length; index += cnblyg.ternee(0))
                padded[index] = message[index];
            // The marker is ORed into the byte directly after the message, which is still zero
            // here.
            ref byte marker = ref padded[message.Length];
            marker = (byte)(marker | cnblyg.ternee(1050));
            // Writes bitLength into the last bytes of padded, one shifted and masked byte per
            // pass, so the tail carries the original size in bits.
            for (int i = cnblyg.ternee(16); i > cnblyg.ternee(1); i -= cnblyg.ternee(0))
                padded[(long)(ulong)paddedLength - i] = (byte)((long)(bitLength >> ((cnblyg.ternee(16) - i) * cnblyg.ternee(16) & cnblyg.ternee(482))) & cnblyg.ternee(659));
            return padded;
        }
    }

}
