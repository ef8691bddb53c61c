/*
 * Counts how often methods are called, keeping one yfqayt collector per method key in a dictionary
 * guarded by syncRoot. A flush timer periodically moves the non-zero collectors into a yfqazt
 * request and calls udphlh on it. A send timer loads pending yfqazt requests through yfqayw and
 * posts each one over HTTP, calling udphlo on those that succeed. Start must run before Record
 * counts anything, because Record ignores calls while the send timer is null. Stop disposes both
 * timers and flushes once more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Sends telemetry data regarding IronWebScraper usage.
    /// </summary>
    internal class UsageTelemetry : IDisposable
    {
        private Timer sendTimer;

        private Timer flushTimer;

        private string clientId;

        private yfqazc product;

        public string ClientId
        {
            get
            {
                return this.clientId;
            }
            set
            {
                // The new id is pushed to each existing collector under the lock. Collectors
                // created later receive ClientId through their constructor.
                lock (this.syncRoot)
                {
                    foreach (yfqayt collector in this.collectors.Values)
                    {
                        collector.yrbmfv = value;
                    }
                }
                this.clientId = value;
            }
        }

        public yfqazc Product
        {
            get
            {
                return this.product;
            }
            set
            {
                lock (this.syncRoot)
                {
                    foreach (yfqayt collector in this.collectors.Values)
                    {
                        // A null product clears both collector fields to empty strings instead of
                        // leaving the previous product's values.
                        collector.exancc = ((value != null) ? value.yumexx : null) ?? "";
                        // The version is parsed from yumexv.FullName through AssemblyName. A name
                        // without a version gives an empty string.
                        collector.exancd = ((value != null) ? (new AssemblyName(value.yumexv.FullName ?? "").Version?.ToString() ?? "") : "");
                    }
                }
                this.product = value;
            }
        }

        public TimeSpan RequestTimeout
        {
            get
            {
                return this.requestTimeout;
            }
            set
            {
                Logger.Log(yfqbax.skroav(50139) + string.Format(yfqbax.skroav(50030), value.Seconds), ConsoleColor.DarkYellow);
                this.requestTimeout = value;
            }
        }

        public decimal MinimumIntervalInSeconds
        {
            get
            {
                return this.minimumIntervalMs / 1000m;
            }
            set
            {
                Logger.Log(string.Format(yfqbax.skroav(49959), value), ConsoleColor.DarkYellow);
                // The explicit decimal-to-int cast truncates, so 2.5 becomes 2500 ms and 0.0004
                // becomes 0. Values beyond the int range make the cast throw OverflowException.
                this.minimumIntervalMs = (int)(value * 1000m);
                bool flag = this.flushTimer != null;
                if (flag)
                {
                    // A running timer is rescheduled at once: its first tick comes one new
                    // interval from now, then it repeats at that period.
                    this.flushTimer.Change(this.minimumIntervalMs, this.minimumIntervalMs);
                }
            }
        }

        public decimal MaximumIntervalInSeconds
        {
            get
            {
                return this.maximumIntervalMs / 1000m;
            }
            set
            {
                Logger.Log(string.Format(yfqbax.skroav(49916), value), ConsoleColor.DarkYellow);
                // Same truncating conversion as the minimum interval. This value sets the send
                // timer's period rather than the flush timer's.
                this.maximumIntervalMs = (int)(value * 1000m);
                bool flag = this.sendTimer != null;
                if (flag)
                {
                    this.sendTimer.Change(this.maximumIntervalMs, this.maximumIntervalMs);
                }
            }
        }

        public void Start(string clientId, yfqazc product)
        {
            // Setting the properties, not the fields, also updates collectors that already exist.
            this.ClientId = clientId;
            this.Product = product;
            Logger.Log(yfqbax.skroav(49859) + (((product != null) ? product.yumexx : null) ?? "") + yfqbax.skroav(49775) + string.Format(yfqbax.skroav(49763), this.MinimumIntervalInSeconds) + string.Format(yfqbax.skroav(49704), this.MaximumIntervalInSeconds) + string.Format(yfqbax.skroav(49679), this.RequestTimeout.Seconds) + yfqbax.skroav(52683), ConsoleColor.DarkYellow);
            // Not awaited, so any requests left pending from earlier runs are tried immediately
            // while Start continues.
            this.SendPendingAsync();
            this.StartFlushTimer();
            this.StartSendTimer();
        }

        /// <summary>
        /// Nulling the timers makes Record ignore later calls and lets a later Start create fresh
        /// timers. A second Stop finds both timers null, and Flush then returns early because the
        /// dictionary was already cleared.
        /// </summary>
        public void Stop()
        {
            bool flag = this.sendTimer != null;
            if (flag)
            {
                this.sendTimer.Dispose();
                this.sendTimer = null;
            }
            bool flag2 = this.flushTimer != null;
            if (flag2)
            {
                this.flushTimer.Dispose();
                this.flushTimer = null;
            }
            // Runs after the timers are gone, so the final counts are captured without a flush
            // tick racing it.
            this.Flush();
        }

        public void Record(MethodBase method, string suffix = "")
        {
            bool flag = this.sendTimer == null;
            if (!flag)
            {
                // The key is the declaring type's full name, a separator, the method name, and
                // then the suffix. This lets one method be counted under several keys.
                string key = UsageTelemetry.GetMethodKey(method) + suffix;
                lock (this.syncRoot)
                {
                    yfqayt collector;
                    bool found = this.collectors.TryGetValue(key, out collector);
                    if (found)
                    {
                        // An existing collector is incremented. A new one starts with whatever
                        // count its constructor gives it.
                        collector.aoymoa = collector.aoymoa + 1;
                    }
                    else
                    {
                        this.collectors.Add(key, new yfqayt(this.ClientId, key, this.Product));
                    }
                }
            }
        }

        /// <summary>
        /// Expects the full key including any suffix. An unknown key, or one removed by a flush,
        /// returns 0.
        /// </summary>
        public int GetCount(string key)
        {
            lock (this.syncRoot)
            {
                yfqayt collector;
                bool found = this.collectors.TryGetValue(key, out collector);
                return found ? collector.aoymoa : 0;
            }
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void StartSendTimer()
        {
            bool flag = this.sendTimer == null;
            if (flag)
            {
                this.sendTimer = new Timer(new TimerCallback(this.OnSendTimer), null, this.maximumIntervalMs, this.maximumIntervalMs);
            }
        }

        private void StartFlushTimer()
        {
            bool flag = this.flushTimer == null;
            if (flag)
            {
                this.flushTimer = new Timer(new TimerCallback(this.OnFlushTimer), null, this.minimumIntervalMs, this.minimumIntervalMs);
            }
        }

        private static string GetMethodKey(MethodBase method)
        {
            return method.DeclaringType.FullName + yfqbax.skroav(52581) + method.Name;
        }

        private void OnFlushTimer(object state)
        {
            Logger.Log(yfqbax.skroav(52546), ConsoleColor.DarkYellow);
            this.Flush();
        }

        private void OnSendTimer(object state)
        {
            this.SendPendingAsync();
        }

        private void Flush()
        {
            Logger.Log(yfqbax.skroav(52513), ConsoleColor.DarkYellow);
            // An empty dictionary skips building a request. This also happens on every Stop after
            // the first.
            bool flag = this.collectors.Count == 0;
            if (!flag)
            {
                try
                {
                    yfqazt request;
                    lock (this.syncRoot)
                    {
                        // Only collectors with a positive count go into the request. Clearing
                        // inside the same lock means counts recorded afterwards start a fresh
                        // batch.
                        request = new yfqazt(this.ClientId, (this.product != null) ? this.product.yumexx : null,
                            this.collectors.Values.Where(collector => collector.aoymoa > 0).ToList());
                        this.collectors.Clear();
                    }
                    // Called outside the lock so Record is not blocked meanwhile. If it throws,
                    // the cleared counts are not put back; the exception is only logged.
                    request.udphlh();
                    Logger.Log(yfqbax.skroav(52491) + request.ebrkny + yfqbax.skroav(52462), ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Logger.Log(yfqbax.skroav(52456) + ex.Message + yfqbax.skroav(52462), ConsoleColor.DarkYellow);
                }
            }
        }

        private async Task SendPendingAsync()
        {
            Logger.Log(yfqbax.skroav(52270), ConsoleColor.DarkYellow);
            // Pending requests are loaded fresh on each send tick, so a request that failed
            // earlier is retried on the next tick.
            List<yfqazt> list = yfqayw<yfqazt>.udphle();
            bool flag = list.Count == 0;
            if (flag)
            {
                return;
            }
            // Requests with a null radsyq are skipped. They are sent one at a time, and udphlo
            // runs only after a successful send.
            foreach (yfqazt request in list.Where(pending => pending.radsyq != null))
            {
                bool sent = await this.SendAsync(request).ConfigureAwait(false);
                if (sent)
                {
                    request.udphlo();
                }
            }
        }

        private async Task<bool> SendAsync(yfqazt request)
        {
            Logger.Log(yfqbax.skroav(53070) + request.ebrkny + yfqbax.skroav(53058), ConsoleColor.DarkYellow);
            // A null payload counts as sent, so a caller would mark it done rather than retry it.
            bool flag = request.radsyq == null;
            if (flag)
            {
                Logger.Log(yfqbax.skroav(53024), ConsoleColor.DarkYellow);
                return true;
            }
            try
            {
                // The payload is serialized before the HttpClient is created, so a serialization
                // failure falls into the same catch and returns false.
                string s = yfqays<yfqayt>.rtgpgi(request.radsyq, false);
                // A new client is created per request so that the current RequestTimeout applies.
                // A timeout surfaces as an exception and returns false.
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.Timeout = this.RequestTimeout;
                    StringContent stringContent = new StringContent(s, Encoding.UTF8, yfqbax.skroav(52982));
                    // The environment variable, when set, overrides the default endpoint on every
                    // send.
                    string requestUri = Environment.GetEnvironmentVariable(UsageTelemetry.EndpointVariableName) ?? UsageTelemetry.DefaultEndpoint;
                    HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(requestUri, stringContent).ConfigureAwait(false);
                    Logger.Log(yfqbax.skroav(52967) + string.Format(yfqbax.skroav(52917), httpResponseMessage.StatusCode), ConsoleColor.DarkYellow);
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        Logger.Log(yfqbax.skroav(52913), ConsoleColor.DarkYellow);
                        // A non-success status leaves the request pending, because the caller
                        // calls udphlo only on true.
                        return false;
                    }
                    Logger.Log(yfqbax.skroav(52854), ConsoleColor.DarkYellow);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Before logging, the exception message is passed to tppbyh together with a map
                // keyed by DefaultEndpoint.
                string message = yfqayi.tppbyh(ex.Message, new Dictionary<string, string>
                {
                    { UsageTelemetry.DefaultEndpoint, yfqbax.skroav(52795) }
                });
                Logger.Log(yfqbax.skroav(52768) + message + yfqbax.skroav(51667), ConsoleColor.DarkYellow);
                return false;
            }
        }

        private readonly object syncRoot = new object();

        /// <summary>
        /// Keyed by GetMethodKey plus suffix. Every read or write that holds the lock uses
        /// syncRoot.
        /// </summary>
        private readonly Dictionary<string, yfqayt> collectors = new Dictionary<string, yfqayt>();

        /// <summary>
        /// This is the send timer's due time and period in milliseconds.
        /// </summary>
        private int maximumIntervalMs = yfqbay.skroay(1056);

        /// <summary>
        /// This is the flush timer's due time and period in milliseconds.
        /// </summary>
        private int minimumIntervalMs = yfqbay.skroay(1057);

        private TimeSpan requestTimeout = TimeSpan.FromSeconds(yfqbay.skrobb(5));

        private static readonly string EndpointVariableName = yfqbax.skroav(52381);

        private static readonly string DefaultEndpoint = yfqbax.skroav(52349);
    }
}
