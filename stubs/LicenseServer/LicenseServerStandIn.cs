// Stand-in for the licence server, which can't be had. It listens on the URL it is given (on
// 127.0.0.1) and answers every licence check with a refusal: a LicenseTrackingResponse whose
// result is false, encrypted the way Licensing.ValidateLicense decrypts it. It never accepts a key.
using System;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using Iron.WebScraper.Extensions;

namespace LicenseServer
{
    public static class LicenseServerStandIn
    {
        public const string Refusal = "Refused by the licence-server stand-in: it accepts no key.";

        public static HttpListener Start(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(HttpListener listener)
        {
            var refusal = new LicenseTrackingResponse { result = false, message = Refusal };
            var json = JsonSerializer.Serialize(refusal, new JsonSerializerOptions { IncludeFields = true });
            var body = Encoding.UTF8.GetBytes(DataUtilities.EncryptString(json));
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is System.ObjectDisposedException) { return; }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8001/";
            Start(prefix);
            Console.WriteLine($"Licence-server stand-in refusing every check on {prefix}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
