using HtmlAgilityPack;

namespace IronWebScraper
{
    /// <summary>
    /// A fetched page, handed to the request's Action; it is the page's document node, so every
    /// HtmlNode member reads the whole page.
    /// </summary>
    public class Response : HtmlNode
    {
        internal Response(HtmlDocument document) : base(document.DocumentNode)
        {
        }
    }
}
