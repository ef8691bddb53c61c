using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace IronWebScraper.Tests
{
    public class ScraperTests
    {
        private const string Index =
            "<html><head><title>Shop</title><script>var hidden = 1;</script></head><body>" +
            "<div id='main' class='box'><h1>Books</h1><p>Cheap   and\n good</p>" +
            "<a href='/second'>Next</a></div><!-- note --></body></html>";

        private const string Second = "<html><body><p id='x'>Second page</p></body></html>";

        [Fact]
        public void HandlerReadsEachPageAndQueuedRequestsAreFetched()
        {
            using var site = new LocalSite(new Dictionary<string, string> { ["/"] = Index, ["/second"] = Second });
            var scraper = new WebScraper();
            var seen = new List<string>();
            scraper.Request(new Request
            {
                Url = site.Root,
                Action = page =>
                {
                    var main = page.GetElementById("#main");
                    Assert.Equal("DIV", main.NodeName);
                    Assert.Equal("ELEMENT_NODE", main.NodeType);
                    Assert.Equal("box", main.GetAttribute("class"));
                    Assert.Null(main.GetAttribute("title"));
                    Assert.Equal("DOCUMENT_NODE", page.NodeType);
                    // ChildNodes[1] is the p after the h1. TextContentClean collapses whitespace
                    // runs to one space; InnerTextClean removes whitespace altogether.
                    Assert.Equal("Cheap and good", main.ChildNodes[1].TextContentClean);
                    Assert.Equal("Cheapandgood", main.ChildNodes[1].InnerTextClean);
                    Assert.Equal("COMMENT_NODE", main.ParentNode.ChildNodes.Last().NodeType);
                    Assert.Single(page.XPath("//h1").ContainingTextCaseInsensitive("BOOKS"));
                    // ContainingText matches case, so "Books" does not contain "BOOKS".
                    Assert.Empty(page.XPath("//h1").ContainingText("BOOKS"));
                    var link = page.XPath("//a")[0];
                    seen.Add(link.InnerHtml);
                    // The href "/second" already starts with a slash, so the root's trailing slash
                    // is dropped.
                    scraper.Request(new Request { Url = site.Root.TrimEnd('/') + link.Attributes["href"], Action = Parse });
                }
            });

            void Parse(Response page) => seen.Add(page.GetElementById("x").InnerText);

            scraper.Start();

            // The first handler runs before the request it queued.
            Assert.Equal(new[] { "Next", "Second page" }, seen);
        }

        [Fact]
        public void FailedFetchIsTriedAgainUpToTheLimitThenDropped()
        {
            using var site = new LocalSite(new Dictionary<string, string> { ["/"] = Index });
            var scraper = new WebScraper();
            var pages = 0;
            // Nothing listens on this port, so every fetch fails to connect.
            var closed = new Request { Url = $"http://127.0.0.1:{LocalSite.FreePort()}/", Action = _ => pages += 100 };
            scraper.Request(new Request { Url = site.Root + "missing", Action = _ => pages += 100 });
            scraper.Request(closed);
            scraper.Request(new Request { Url = site.Root, Action = _ => pages++ });

            scraper.Start();

            // Only the root handler runs; any failed request's handler would have added 100.
            Assert.Equal(1, pages);
            // Each try reaches the site as a 404, so the site gets MaxTries hits.
            Assert.Equal(WebScraper.MaxTries, site.Hits["/missing"]);
            Assert.Equal(WebScraper.MaxTries, closed.Retries);
        }

        [Fact]
        public void HashIsEqualForEqualRequestsAndDiffersForAnotherUrlOrHandler()
        {
            Action<Response> first = _ => { };
            Action<Response> second = _ => { };
            var url = "http://127.0.0.1/" + new string('a', 200);

            var hash = Request.Hash(new Request { Url = url, Action = first });

            Assert.Equal(hash, Request.Hash(new Request { Url = url, Action = first }));
            // Here the appended text leaves the hash unchanged, so equal hashes do not prove equal
            // URLs.
            Assert.Equal(hash, Request.Hash(new Request { Url = url + " trailing", Action = first }));
            Assert.NotEqual(hash, Request.Hash(new Request { Url = url + "b", Action = first }));
            // A different delegate with the same body gives a different hash.
            Assert.NotEqual(hash, Request.Hash(new Request { Url = url, Action = second }));
        }
    }
}
