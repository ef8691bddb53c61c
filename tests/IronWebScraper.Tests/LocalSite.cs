using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IronWebScraper.Tests
{
    /// <summary>
    /// A web server on 127.0.0.1 serving fixed pages by path; any other path is a 404. It counts
    /// the requests each path gets.
    /// </summary>
    public sealed class LocalSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> pages;
        public readonly ConcurrentDictionary<string, int> Hits = new ConcurrentDictionary<string, int>();
        public readonly string Root;

        public LocalSite(Dictionary<string, string> pages)
        {
            this.pages = pages;
            Root = $"http://127.0.0.1:{FreePort()}/";
            listener.Prefixes.Add(Root);
            listener.Start();
            // Background, so this thread never keeps the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Port 0 makes the OS choose a free port. It is released before returning, so another
        /// socket could take it before it is used.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext blocks; Dispose closes the listener, which makes it throw and ends
                // this loop.
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                var path = context.Request.Url.AbsolutePath;
                // Counted before the lookup, so requests that get a 404 are counted too.
                Hits.AddOrUpdate(path, 1, (_, n) => n + 1);
                if (pages.TryGetValue(path, out var html))
                {
                    var body = Encoding.UTF8.GetBytes(html);
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                // Close sends the response; without it the client would keep waiting.
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
