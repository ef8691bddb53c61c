/*
 * Runs a CSS selector over many nodes and merges the matches into one array without duplicates,
 * and filters node sequences by a substring of their text content.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IronWebScraper
{
    public static class HtmlNodeExtensions
    {
        public static HtmlNode[] CSS(this IEnumerable<HtmlNode> nodes, string selector)
        {
            var output = new HashSet<HtmlNode>();

            foreach (var n in nodes)
            {
                var newNodes = n.Css(selector);

                for (var i = 0; i < newNodes.Length; i++)
                {
                    var it = newNodes[i];

                    // HtmlNode equality compares markup, name and child counts, so separate
                    // elements with identical HTML collapse into one result.
                    if (!output.Contains(it))
                        output.Add(it);
                }
            }
            return output.ToArray();
        }

        public static IEnumerable<HtmlNode> ContainingText(this IEnumerable<HtmlNode> nodes, string search)
        {
            return nodes.Where(x => x.TextContent.Contains(search));
        }

        public static IEnumerable<HtmlNode> ContainingTextCaseInsensitive(this IEnumerable<HtmlNode> nodes, string search)
        {
            // Both sides are lowercased with the invariant culture, and the filter runs lazily
            // when enumerated.
            return nodes.Where(x => x.TextContent.ToLowerInvariant().Contains(search.ToLowerInvariant()));
        }
    }
}
