using System;
using System.Collections.Generic;
using System.Net.Http;
using HtmlAgilityPack;
using Iron.WebScraper;
using Iron.WebScraper.Extensions;

namespace IronWebScraper
{
    /// <summary>
    /// Fetches the queued requests one by one and hands each page to its request's Action. A
    /// handler may queue more requests on the same scraper; Start returns when the queue is empty.
    /// </summary>
    public class WebScraper
    {
        /// <summary>
        /// A request whose fetch fails is tried this many times in all, then dropped.
        /// </summary>
        public const int MaxTries = 3;

        private static readonly HttpClient Client = new HttpClient();

        private readonly Queue<Request> queue = new Queue<Request>();

        /// <summary>
        /// The licence key Start checks before it fetches anything; null when none is given.
        /// </summary>
        public string LicenseKey { get; set; }

        /// <summary>
        /// Queues a request; it is fetched by Start, after the requests queued before it.
        /// </summary>
        public void Request(Request request)
        {
            queue.Enqueue(request);
        }

        /// <summary>
        /// Checks the licence key, then fetches until the queue is empty. A LicensingException
        /// from the check reaches the caller, and nothing is fetched.
        /// </summary>
        public void Start()
        {
            var settings = new ScraperSettings { LicenseKey = LicenseKey };
            Licensing.EnforceLicenseKey(settings.LicenseKey, settings);
            while (queue.Count > 0)
            {
                var request = queue.Dequeue();
                string html;
                try
                {
                    html = Fetch(request);
                }
                catch (Exception e) when (e is HttpRequestException || e is System.OperationCanceledException)
                {
                    // A failed request goes to the back of the queue, so the others are not held up.
                    request.Retries++;
                    if (request.Retries < MaxTries)
                        queue.Enqueue(request);
                    else
                        IronSoftware.Logger.Log($"Dropped {request.Url} after {request.Retries} tries: {e.Message}", ConsoleColor.Red);
                    continue;
                }

                var document = new HtmlDocument();
                document.LoadHtml(html);
                request.Action(new Response(document));
            }
        }

        private static string Fetch(Request request)
        {
            using var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Url);
            using var response = Client.Send(message);
            // A non-success status counts as a failed fetch, like a network error.
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
    }
}
