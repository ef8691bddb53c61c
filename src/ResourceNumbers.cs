/*
 * Supplies numeric constants and typed arrays read from an embedded assembly resource. The nested
 * singleton Table opens the manifest resource whose name ResourceName computes and passes the
 * stream through cnblyo.ternhh. Load then fills four arrays of ints, longs, floats and doubles,
 * and the static getters index into those arrays. ReadArray instead takes a byte buffer, passes it
 * through the same cnblyo.ternhh step and rebuilds a typed array from a type name, a count and a
 * kind byte. The table is built once, by Table's static initializer, before its first use.
 */
using System;
using System.IO;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
internal class ResourceNumbers
{
        private delegate string NameProvider();

        private sealed class Table
        {
            /// <summary>
            /// Static fields initialize in textual order, so this delegate must be declared above
            /// Instance; otherwise the constructor would call a null delegate.
            /// </summary>
            private static readonly NameProvider resourceName = ResourceName;

            public static readonly Table Instance = new Table();

            /// <summary>
            /// Each array stays null when its stored count is zero or less, and the matching getter
            /// then throws NullReferenceException.
            /// </summary>
            internal int[] ints;

            internal long[] longs;

            internal float[] floats;

            internal double[] doubles;

            private Table()
            {
                MemoryStream memoryStream = cnblyo.ternhh(IntrospectionExtensions.GetTypeInfo(typeof(Table)).Assembly.GetManifestResourceStream(resourceName()));
                Load(memoryStream);
            }

            private void Load(Stream stream)
            {
                BinaryReader binaryReader = new BinaryReader(stream);
                // Each section starts with an Int32 count XORed with its own constant. Elements
                // are filled from the last index down to 0, so a count of 3 reads into ints[2],
                // ints[1] and then ints[0].
                int num = binaryReader.ReadInt32() ^ 1042680076;
                if (num > 0)
                {
                    ints = new int[num];
                    while ((num = num - 1) >= 0)
                    {
                        ints[num] = binaryReader.ReadInt32() ^ 715960518;
                    }
                }

                num = binaryReader.ReadInt32() ^ 1662722345;
                if (num > 0)
                {
                    longs = new long[num];
                    while ((num = num - 1) >= 0)
                    {
                        // The int mask is positive, so widening it to long gives zero upper bits
                        // and only the low 32 bits of each value are flipped.
                        longs[num] = binaryReader.ReadInt64() ^ 2099765660;
                    }
                }

                num = binaryReader.ReadInt32() ^ 606346817;
                if (num > 0)
                {
                    floats = new float[num];
                    while ((num = num - 1) >= 0)
                    {
                        // Floats and doubles are read raw, with no XOR mask.
                        floats[num] = binaryReader.ReadSingle();
                    }
                }

                num = binaryReader.ReadInt32() ^ 507558881;
                // After the inner loop num is -1, so this outer while runs at most once and
                // behaves like the if statements above.
                while (num > 0)
                {
                    doubles = new double[num];
                    while ((num = num - 1) >= 0)
                    {
                        doubles[num] = binaryReader.ReadDouble();
                    }
                }
            }

            /// <summary>
            /// Expected layout: a length-prefixed type name, an Int32 count XORed with a constant,
            /// then a kind byte. The type name is resolved with throwOnError set, so a name that
            /// cannot be resolved throws before the kind is examined.
            /// </summary>
            internal static Array ReadArray(MemoryStream stream)
            {
                BinaryReader binaryReader = new BinaryReader(stream);
                string typeName = binaryReader.ReadString();
                int num = binaryReader.ReadInt32() ^ 1965174311;
                byte b = binaryReader.ReadByte();
                Type type = Type.GetType(typeName, true);
                if (b == 1)
                {
                    byte[] array = new byte[num];
                    // Read can return fewer than num bytes when the stream ends, and any bytes not
                    // filled stay zero.
                    binaryReader.Read(array, 0, num);
                    return array;
                }

                if (b == 2)
                {
                    // BinaryReader defaults to UTF-8, so num counts decoded characters rather than
                    // bytes.
                    return binaryReader.ReadChars(num);
                }

                Array array2 = Array.CreateInstance(type, num);
                ReadValues(b, array2, num, binaryReader);
                return array2;
            }

            /// <summary>
            /// Each element is read according to kind and boxed into target with SetValue. An
            /// unknown kind throws InvalidOperationException on the first element, while a count of
            /// 0 reads nothing and never reaches the switch.
            /// </summary>
            private static void ReadValues(byte kind, Array target, int count, BinaryReader reader)
            {
                for (int i = 0; i < count; i++)
                {
                    object value;
                    switch (kind)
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

                    target.SetValue(value, i);
                }
            }
        }

        /// <summary>
        /// An index outside the array throws IndexOutOfRangeException, because the getters do no
        /// checking of their own.
        /// </summary>
        public static int GetInt32(int index)
        {
            return Table.Instance.ints[index];
        }

        public static long GetInt64(int index)
        {
            return Table.Instance.longs[index];
        }

        public static float GetSingle(int index)
        {
            return Table.Instance.floats[index];
        }

        public static double GetDouble(int index)
        {
            return Table.Instance.doubles[index];
        }

        public static Array ReadArray(byte[] data)
        {
            // The stream returned by cnblyo.ternhh is disposed in the finally block, so it is
            // released even when parsing throws.
            MemoryStream memoryStream = cnblyo.ternhh(new MemoryStream(data));
            try
            {
                return Table.ReadArray(memoryStream);
            }
            finally
            {
                if (memoryStream != null)
                {
                    ((IDisposable)memoryStream).Dispose();
                }
            }
        }

        /// <summary>
        /// XORs each character of the literal with 0x56 in place, walking from the end. Character
        /// order is preserved.
        /// </summary>
        public static string ResourceName()
        {
            char[] array = "".ToCharArray();
            int num = array.Length;
            while ((num = num - 1) >= 0)
            {
                array[num] = (char)(array[num] ^ 0x56);
            }

            return new string(array);
        }
}
}
