/*
 * Serves numeric constants and typed arrays decoded from binary data. A nested singleton Cache
 * reads one manifest resource on first use into tables of ints, longs, floats and doubles, and
 * GetInt, GetLong, GetFloat and GetDouble index those tables by id. ReadArray instead decodes a
 * caller's byte buffer into an array whose element type is named in the buffer's own header. The
 * static constructor must assign nameProvider before it creates Instance, because the private
 * constructor calls nameProvider.
 */
using System;
using System.IO;
using System.Reflection;
using Iron.WebScraper.Extensions;
namespace Iron.WebScraper.Extensions;

internal class ConstantResources
{
	private delegate string ResourceNameProvider();

	private sealed class Cache
	{
		internal int[] integers;

		internal long[] longs;

		internal float[] floats;

		internal double[] doubles;

		private static readonly ResourceNameProvider nameProvider;

		public static readonly Cache Instance;

		static Cache()
		{
			nameProvider = ConstantResources.GetResourceName;
			Instance = new Cache();
		}

		private Cache()
		{
			// The resource stream is passed through lyawjf.bsyjtz, and Load reads the MemoryStream
			// that call returns.
			MemoryStream stream = lyawjf.bsyjtz(typeof(Cache).GetTypeInfo().Assembly.GetManifestResourceStream(nameProvider()));
			Load(stream);
		}

		private void Load(Stream stream)
		{
			BinaryReader binaryReader = new BinaryReader(stream);
			// Each of the four sections starts with an Int32 count XORed with its own fixed key. A
			// count of zero or less leaves that table null.
			int count = binaryReader.ReadInt32() ^ 485803873;
			if (count > 0)
			{
				integers = new int[count];
				// The pre-decrement loop fills the table from the end: a count of 3 reads into
				// indices 2, 1, then 0.
				while ((count = count - 1) >= 0)
				{
					integers[count] = binaryReader.ReadInt32() ^ 86595924;
				}
			}
			count = binaryReader.ReadInt32() ^ 52614158;
			if (count > 0)
			{
				longs = new long[count];
				while ((count = count - 1) >= 0)
				{
					// The key is a positive int widened to long, so only the low 32 bits of each
					// stored long are changed.
					longs[count] = binaryReader.ReadInt64() ^ 322392976;
				}
			}
			count = binaryReader.ReadInt32() ^ 1490467797;
			if (count > 0)
			{
				floats = new float[count];
				while ((count = count - 1) >= 0)
				{
					floats[count] = binaryReader.ReadSingle();
				}
			}
			count = binaryReader.ReadInt32() ^ 84472102;
			if (count > 0)
			{
				doubles = new double[count];
				while ((count = count - 1) >= 0)
				{
					doubles[count] = binaryReader.ReadDouble();
				}
			}
		}

		/// <summary>
		/// The header holds a type name, a keyed length and an element code. Type.GetType runs with
		/// throwOnError true, so an unresolvable name throws even for codes 1 and 2. Those two
		/// codes then ignore the type and return byte[] or char[] directly.
		/// </summary>
		internal static Array ReadArray(MemoryStream stream)
		{
			BinaryReader binaryReader = new BinaryReader(stream);
			string typeName = binaryReader.ReadString();
			int length = binaryReader.ReadInt32() ^ 1328880704;
			byte elementType = binaryReader.ReadByte();
			Type type = Type.GetType(typeName, true);
			if (elementType == 1)
			{
				byte[] bytes = new byte[length];
				binaryReader.Read(bytes, 0, length);
				return bytes;
			}
			if (elementType == 2)
			{
				return binaryReader.ReadChars(length);
			}
			Array array = Array.CreateInstance(type, length);
			ReadElements(elementType, array, length, binaryReader);
			return array;
		}

		/// <summary>
		/// Each of codes 3 to 13 maps to one BinaryReader call, and any other code throws
		/// InvalidOperationException. SetValue throws when a read value cannot be stored as the
		/// array's element type. A length of 0 reads nothing.
		/// </summary>
		private static void ReadElements(byte elementType, Array array, int arrayLength, BinaryReader reader)
		{
			for (int i = 0; i < arrayLength; i++)
			{
				object value;
				switch (elementType)
				{
				case 3:
					value = reader.ReadBoolean();
					break;
				case 4:
					value = reader.ReadDouble();
					break;
				case 5:
					value = reader.ReadInt16();
					break;
				case 6:
					value = reader.ReadInt32();
					break;
				case 7:
					value = reader.ReadInt64();
					break;
				case 8:
					value = reader.ReadSByte();
					break;
				case 9:
					value = reader.ReadSingle();
					break;
				case 10:
					value = reader.ReadUInt16();
					break;
				case 11:
					value = reader.ReadUInt32();
					break;
				case 12:
					value = reader.ReadUInt64();
					break;
				case 13:
					value = reader.ReadDecimal();
					break;
				default:
					throw new InvalidOperationException();
				}
				array.SetValue(value, i);
			}
		}
	}

	/// <summary>
	/// The first call to any getter loads the whole resource. An id outside the table throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static int GetInt(int id)
	{
		return Cache.Instance.integers[id];
	}

	public static long GetLong(int id)
	{
		return Cache.Instance.longs[id];
	}

	public static float GetFloat(int id)
	{
		return Cache.Instance.floats[id];
	}

	public static double GetDouble(int id)
	{
		return Cache.Instance.doubles[id];
	}

	/// <summary>
	/// Wraps the caller's bytes, passes them through lyawjf.bsyjtz and disposes the returned stream
	/// after decoding. Calling Cache.ReadArray runs Cache's static constructor, so the constant
	/// resource is loaded here as well.
	/// </summary>
	public static Array ReadArray(byte[] b)
	{
		using MemoryStream stream = lyawjf.bsyjtz(new MemoryStream(b));
		return Cache.ReadArray(stream);
	}

	public static string GetResourceName()
	{
		// Each character is XORed with a fixed key to rebuild the resource name.
		char[] array = "\r,'?".ToCharArray();
		int index = array.Length;
		while ((index = index - 1) >= 0)
		{
			array[index] = (char)(array[index] ^ 93);
		}
		return new string(array);
	}
}
