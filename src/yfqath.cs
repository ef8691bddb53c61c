/*
 * Holds one internal static boolean flag, which is false until some code assigns it.
 */
namespace Iron.WebScraper.Extensions
{
    internal static class yfqath
    {
        internal static bool gydkox;
    }
}
