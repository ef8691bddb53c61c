/*
 * Declares an empty internal static class with no members or state.
 */
namespace Iron.WebScraper.Extensions
{
    internal static class yfqatm
    {
    }
}
