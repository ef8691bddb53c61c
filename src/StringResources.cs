/*
 * Loads every string from one manifest resource into a dictionary on first use, then looks each
 * one up by id.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Iron.WebScraper.Extensions;
namespace Iron.WebScraper.Extensions;

internal sealed class StringResources
{
	private delegate string ResourceNameDecoder(int id);

	private sealed class Cache
	{
		private static readonly ResourceNameDecoder nameDecoder;

		public static readonly Cache Instance;

		private readonly Dictionary<int, string> strings;

		static Cache()
		{
			nameDecoder = StringResources.DecodeResourceName;
			Instance = new Cache();
		}

		private Cache()
		{
			// The resource name comes from DecodeResourceName with id 0, and the stream is passed
			// through lyawjf.bsyjtz before reading.
			MemoryStream memoryStream = lyawjf.bsyjtz(typeof(Cache).GetTypeInfo().Assembly.GetManifestResourceStream(nameDecoder(0)));
			long length = memoryStream.Length;
			BinaryReader binaryReader = new BinaryReader(memoryStream);
			strings = new Dictionary<int, string>();
			while (memoryStream.Position < length)
			{
				// The key comes from the position before ReadString advances it: a string at
				// offset 0 gets (0 + 62) ^ 33740 = 33778. A duplicate key would make Add throw.
				strings.Add(((int)memoryStream.Position + 62) ^ 33740, binaryReader.ReadString());
			}
		}

		public string GetString(int id)
		{
			// An unknown id throws KeyNotFoundException.
			return strings[id];
		}
	}

	public static string GetString(int id)
	{
		return Cache.Instance.GetString(id);
	}

	public static string DecodeResourceName(int id)
	{
		char[] array = "ÃèÝÞ".ToCharArray();
		int index = array.Length;
		while ((index = index - 1) >= 0)
		{
			// Each character is XORed with 142 and then with the id.
			array[index] = (char)(array[index] ^ 142 ^ id);
		}
		return new string(array);
	}
}
