/*
 * Serves strings stored in an embedded resource, looked up by integer key. Table's singleton
 * constructor opens the resource named by DecodeResourceName(0) and passes it through
 * cnblyo.ternhh. It then reads length-prefixed strings until the stream ends, keying each one by
 * its starting offset, and Get looks these keys up.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
internal sealed class ResourceStrings
{
        private delegate string NameDecoder(int key);

        private sealed class Table
        {
            private static readonly NameDecoder decodeName = DecodeResourceName;

            public static readonly Table Instance = new Table();

            private Dictionary<int, string> strings;

            private Table()
            {
                MemoryStream memoryStream = cnblyo.ternhh(IntrospectionExtensions.GetTypeInfo(typeof(Table)).Assembly.GetManifestResourceStream(decodeName(0)));
                long length = memoryStream.Length;
                strings = new Dictionary<int, string>();
                BinaryReader binaryReader = new BinaryReader(memoryStream);
                while (memoryStream.Position < length)
                {
                    // The key is the string's starting byte offset plus 21, XORed with 28990; the
                    // first string, at offset 0, gets 21 XOR 28990. Distinct offsets always give
                    // distinct keys, so Add never meets a duplicate.
                    strings.Add(((int)memoryStream.Position + 21) ^ 28990, binaryReader.ReadString());
                }
            }

            /// <summary>
            /// A key that no string produced throws KeyNotFoundException.
            /// </summary>
            public string Get(int key)
            {
                return strings[key];
            }
        }

        public static string Get(int key)
        {
            return Table.Instance.Get(key);
        }

        /// <summary>
        /// Each character is XORed with both 0x8F and key, so key 0 applies only the 0x8F mask.
        /// </summary>
        public static string DecodeResourceName(int key)
        {
            char[] array = "ÄáÝú".ToCharArray();
            int num = array.Length;
            while ((num = num - 1) >= 0)
            {
                array[num] = (char)(array[num] ^ 0x8F ^ key);
            }

            return new string(array);
        }
}
}
