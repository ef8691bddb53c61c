/*
 * Computes an MD5-style digest of a string or byte array. ComputeHash stores the input, pads it,
 * and then handles one block at a time: LoadBlock unpacks the block into blockWords, and
 * ProcessBlock folds those words into the four running state words. The state words are then
 * copied into the digest. They are shared instance fields, so one instance must not run two calls
 * at once; ComputeHash saves them first and restores them afterwards.
 */
using System;
using System.Text;

namespace Iron.WebScraper.Extensions
{
	internal sealed class Md5Digest
	{
		public byte[] ComputeHash(string text)
		{
			// Text is hashed as its UTF-8 bytes, so the result does not depend on the platform
			// code page.
			return this.ComputeHash(Encoding.UTF8.GetBytes(text));
		}

		public byte[] ComputeHash(byte[] data)
		{
			// Kept in a field because PadMessage reads the input from here, not from a parameter.
			this.message = data;
			uint initialA = this.stateA, initialB = this.stateB, initialC = this.stateC, initialD = this.stateD;
			byte[] padded = this.PadMessage();
			uint blockIndex = (uint)NumberTable.Get(1);
			uint wordCount = (uint)(padded.Length * NumberTable.Get(16)) / (uint)NumberTable.Get(24);
			for (; blockIndex < wordCount / (uint)NumberTable.Get(995); blockIndex += (uint)NumberTable.Get(0))
			{
				this.LoadBlock(padded, blockIndex);
				this.ProcessBlock();
			}
			byte[] digest = new byte[NumberTable.Get(995)];
			Array.Copy(BitConverter.GetBytes(this.stateA), NumberTable.Get(1), digest, NumberTable.Get(1), NumberTable.Get(13));
			Array.Copy(BitConverter.GetBytes(this.stateB), NumberTable.Get(1), digest, NumberTable.Get(13), NumberTable.Get(13));
			Array.Copy(BitConverter.GetBytes(this.stateC), NumberTable.Get(1), digest, NumberTable.Get(16), NumberTable.Get(13));
			Array.Copy(BitConverter.GetBytes(this.stateD), NumberTable.Get(1), digest, NumberTable.Get(37), NumberTable.Get(13));
			// Restoring the saved values undoes what ProcessBlock added, so the next call starts
			// fresh instead of chaining onto this message.
			this.stateA = initialA;
			this.stateB = initialB;
			this.stateC = initialC;
			this.stateD = initialD;
			return digest;
		}

		private void ProcessBlock()
		{
			uint a = this.stateA;
			uint b = this.stateB;
			uint c = this.stateC;
			uint d = this.stateD;
			uint mixed = (uint)NumberTable.Get(1);
			int wordIndex = NumberTable.Get(1);
			for (int step = NumberTable.Get(1); step < NumberTable.Get(20); step += NumberTable.Get(0))
			{
				// The step's range picks one of four boolean mixing functions and a matching rule
				// for which block word feeds the step, following the MD5 round structure.
				if (step >= NumberTable.Get(1) && step <= NumberTable.Get(1046))
				{
					mixed = (b & c) | (~b & d);
					wordIndex = step;
				}
				else if (step >= NumberTable.Get(995) && step <= NumberTable.Get(639))
				{
					mixed = (b & d) | (c & ~d);
					wordIndex = (NumberTable.Get(14) * step + NumberTable.Get(0)) % NumberTable.Get(995);
				}
				else if (step >= NumberTable.Get(24) && step <= NumberTable.Get(1047))
				{
					mixed = b ^ c ^ d;
					wordIndex = (NumberTable.Get(3) * step + NumberTable.Get(14)) % NumberTable.Get(995);
				}
				else if (step >= NumberTable.Get(348) && step <= NumberTable.Get(482))
				{
					mixed = c ^ (b | ~d);
					wordIndex = NumberTable.Get(15) * step % NumberTable.Get(995);
				}
				uint saved = d;
				uint sum = a + mixed + this.sineTable[step] + this.blockWords[wordIndex];
				// Rotates left: bits shifted out on the left come back in on the right. Both shift
				// counts are masked to stay within a word.
				sum = (sum << (this.shiftAmounts[step] & NumberTable.Get(639))) | (sum >> ((NumberTable.Get(24) - this.shiftAmounts[step]) & NumberTable.Get(639)));
				d = c;
				c = b;
				b += sum;
				a = saved;
			}
			// Adds this block's result to the state, so each block builds on the ones before it.
			this.stateA += a;
			this.stateB += b;
			this.stateC += c;
			this.stateD += d;
		}

		private void LoadBlock(byte[] data, uint blockIndex)
		{
			blockIndex <<= NumberTable.Get(2);
			uint offset = (uint)NumberTable.Get(1);
			while (offset < (uint)NumberTable.Get(1041))
			{
				// Builds each word little-endian: the byte at the lowest offset becomes the least
				// significant byte.
				this.blockWords[(int)offset >> NumberTable.Get(4)] = ((uint)data[(int)blockIndex + ((int)offset + NumberTable.Get(3))] << NumberTable.Get(100)) | ((uint)data[(int)blockIndex + ((int)offset + NumberTable.Get(4))] << NumberTable.Get(995)) | ((uint)data[(int)blockIndex + ((int)offset + NumberTable.Get(0))] << NumberTable.Get(16)) | data[(int)(blockIndex + offset)];
				offset += (uint)NumberTable.Get(13);
			}
		}

		private byte[] PadMessage()
		{
			int remainder = NumberTable.Get(1048) - this.message.Length * NumberTable.Get(16) % NumberTable.Get(1049);
			uint paddingBits = (uint)((remainder + NumberTable.Get(1049)) % NumberTable.Get(1049));
			// A computed pad of zero is replaced by a full pad block, so some padding is always
			// appended.
			if (paddingBits == 0u)
			{
				paddingBits = (uint)NumberTable.Get(1049);
			}
			uint paddedLength = (uint)(this.message.Length + (long)(ulong)(paddingBits / (uint)NumberTable.Get(16)) + NumberTable.Get(16));
			byte[] padded = new byte[(int)paddedLength];
			ulong bitLength = (ulong)this.message.Length * (ulong)NumberTable.Get(16);
			for (int i = NumberTable.Get(1); i < this.message.Length; i += NumberTable.Get(0))
			{
				padded[i] = this.message[i];
			}
			// Sets the marker bit right after the message. The new array starts zeroed, so the
			// rest of the padding is already zero.
			padded[this.message.Length] |= (byte)NumberTable.Get(1050);
			for (int j = NumberTable.Get(16); j > NumberTable.Get(1); j -= NumberTable.Get(0))
			{
				// Writes the message length in bits into the trailing bytes, least significant
				// byte first.
				padded[(long)(ulong)paddedLength - j] = (byte)((long)(bitLength >> ((NumberTable.Get(16) - j) * NumberTable.Get(16) & NumberTable.Get(482))) & NumberTable.Get(659));
			}
			return padded;
		}

		private readonly uint[] sineTable;

		private readonly int[] shiftAmounts;

		private uint stateA;

		private uint stateB;

		private uint stateC;

		private uint stateD;

		private readonly uint[] blockWords;

		private byte[] message;
	}
}
