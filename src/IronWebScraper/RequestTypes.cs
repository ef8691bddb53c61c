using Iron.WebScraper.Extensions;

namespace IronWebScraper
{
    /// <summary>
    /// Data a user attaches to a request; it travels with the request into the cache.
    /// </summary>
    public class MetaData
    {
    }

    /// <summary>
    /// The identity a request is sent under.
    /// </summary>
    public class HttpIdentity
    {
    }

    public static class HttpMethods
    {
        public const string Get = "GET";
    }

    internal static class Encoder
    {
        /// <summary>
        /// Md5Hasher's digest of the value's UTF-8 bytes, as hex text.
        /// </summary>
        public static string ComputeHash(string value)
        {
            return DataUtilities.HexConvertorBytes(new Md5Hasher().ComputeHash(value));
        }
    }

    internal static class DynamicCaching
    {
        /// <summary>
        /// Separates a request's hash from its JSON in a cache item; the hash never holds it.
        /// </summary>
        public const string Delimiter = "|";
    }
}
