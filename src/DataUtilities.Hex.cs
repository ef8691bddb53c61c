using System;

namespace Iron.WebScraper.Extensions
{
    internal static partial class DataUtilities
    {
        /// <summary>
        /// Uppercase, two characters per byte: { 0x0A, 0xFF } gives "0AFF".
        /// </summary>
        public static string HexConvertorBytes(byte[] bytes) => Convert.ToHexString(bytes);
    }
}
