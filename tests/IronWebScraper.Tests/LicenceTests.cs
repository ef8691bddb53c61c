using System;
using System.Collections.Generic;
using IronSoftware.Exceptions;
using LicenseServer;
using Xunit;

namespace IronWebScraper.Tests
{
    // ES_HOST_URL is process-wide, so these tests run one after another.
    [Collection("licence server")]
    public class LicenceTests
    {
        private const string Page = "<html><body><p id='x'>Licensed page</p></body></html>";

        private static int Run(LocalSite site, string key)
        {
            var pages = 0;
            var scraper = new WebScraper { LicenseKey = key };
            scraper.Request(new Request { Url = site.Root, Action = _ => pages++ });
            scraper.Start();
            return pages;
        }

        [Fact]
        public void WithoutKeyTheScraperRunsAndWithKeyTheServerRefusesIt()
        {
            var server = $"http://127.0.0.1:{LocalSite.FreePort()}/";
            using var standIn = LicenseServerStandIn.Start(server);
            Environment.SetEnvironmentVariable("ES_HOST_URL", server);
            using var site = new LocalSite(new Dictionary<string, string> { ["/"] = Page });

            // With no key the scraper runs unchecked and the handler fires once.
            Assert.Equal(1, Run(site, null));

            var refused = Assert.Throws<LicensingException>(() => Run(site, "ANY-KEY"));
            Assert.Contains("invalid", refused.Message);
            // The server's refusal text ends the exception message.
            Assert.Contains(LicenseServerStandIn.Refusal, refused.Message);
            // Still one hit, so the keyed run was refused before fetching the page.
            Assert.Equal(1, site.Hits["/"]);
        }

        [Fact]
        public void WithKeyAndNoServerTheScraperIsUnlicensed()
        {
            // Nothing listens on this port, so the licence server cannot be reached.
            Environment.SetEnvironmentVariable("ES_HOST_URL", $"http://127.0.0.1:{LocalSite.FreePort()}/");
            using var site = new LocalSite(new Dictionary<string, string> { ["/"] = Page });

            var refused = Assert.Throws<LicensingException>(() => Run(site, "ANY-KEY"));

            Assert.Contains("is unlicensed", refused.Message);
            Assert.Contains("ANY-KEY", refused.Message);
            // The page is never requested when licensing fails.
            Assert.False(site.Hits.ContainsKey("/"));
        }
    }
}
