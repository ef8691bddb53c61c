/*
 * Decides whether a license key needs checking against a remote endpoint, performs that check over
 * HTTP, and caches the outcome in the static footprint and footprintData fields.
 * ValidateLicenseAsync first asks ShouldCheckLicense, which lazily builds both cached objects. If
 * a check is needed, it sends a GET through IsProductKeyRejectedAsync and, only when that returns
 * true, a POST through RegisterFootprintAsync. Either path ends by building a new lyawht with an
 * expiry seven days ahead and calling rgnfmv on it. Both HTTP helpers catch every exception and
 * log it, so network failures become return values rather than thrown errors.
 */
using IronSoftware;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Iron.WebScraper.Extensions
{
    internal static partial class ICTFetcher
    {
        private static readonly string EndpointVariableName = lyawiw.bsyjqt(56418);
        private static readonly string DefaultEndpoint = lyawiw.bsyjqt(56381);
        /// <summary>
        /// Read by each HTTP helper when it creates its client, so a change through Timeout affects
        /// only requests started afterwards.
        /// </summary>
        private static TimeSpan timeout = TimeSpan.FromSeconds(5);

        private static lyawht footprint;
        private static lyawgs footprintData;

        /// <summary>
        /// Added to the current UTC time when a footprint is built; a check at 10:00 UTC yields an
        /// expiry of 10:00 UTC seven days later.
        /// </summary>
        private static readonly int OfflineDays = 7; // Amount of days the stored footprint stays valid

        /// <summary>
        /// The maximum time that will be waited to connect to the licensing server.
        /// Be aware not to set a too small value as it will give weird results.
        /// </summary>
        public static TimeSpan Timeout
        {
            get
            {
                return timeout;
            }

            set
            {
                Logger.Log(lyawiw.bsyjqt(56670) + string.Format(lyawiw.bsyjqt(56591), value.Seconds), ConsoleColor.DarkYellow);
                timeout = value;
            }
        }

        /// <summary>
        /// Validates the licensekey in combination with the footprint of this machine and stores the result.
        /// </summary>
        /// <param name="licenseKey">The licensekey.</param>
        /// <param name="footprintFields">The fields that are needed to validate the footprint at the server side.</param>
        public static async Task ValidateLicenseAsync(string licenseKey, lyawhb footprintFields)
        {
            // Returning here leaves the cached footprint untouched and sends no request.
            if (!ShouldCheckLicense(licenseKey, footprintFields))
            {
                return;
            }

            // A false result means the GET succeeded with a non-empty body other than the one
            // sentinel string; the footprint is then built with its second argument fixed to true
            // and no POST is sent.
            bool isProductKeyRejected = await IsProductKeyRejectedAsync().ConfigureAwait(false);
            if (!isProductKeyRejected)
            {
                // Falls back to a fresh lyawgs only if the static field is still null at this
                // point.
                var checkedData = footprintData;
                if (checkedData is null)
                {
                    checkedData = lyawgs.lxkgai(licenseKey, footprintFields);
                }

                footprint = new lyawht(checkedData, true, footprintFields.trcrpe, DateTime.UtcNow.AddDays((double)OfflineDays));
                footprint.rgnfmv();
                return;
            }

            // Reached when the GET returned a non-2xx status, an empty or sentinel body, or threw
            // any exception.
            var result = await RegisterFootprintAsync(licenseKey, footprintFields).ConfigureAwait(false);

            var registeredData = footprintData;
            if (registeredData is null)
            {
                registeredData = lyawgs.lxkgai(licenseKey, footprintFields);
            }

            // The POST outcome becomes the second constructor argument, so a failed registration
            // is still stored, with the same seven-day expiry.
            footprint = new lyawht(registeredData, result, footprintFields.trcrpe, DateTime.UtcNow.AddDays((double)OfflineDays));
            footprint.rgnfmv();
            if (result)
            {
                return;
            }

            // Logged only after a failed registration; the method still completes without
            // throwing.
            IronSoftware.Logger.Log(lyawiw.bsyjqt(58254), ConsoleColor.DarkYellow);
        }

        private static bool ShouldCheckLicense(string licenseKey, lyawhb footprintFields)
        {
            // When yepxmp returns false, the check is skipped entirely and neither cached field is
            // built.
            if (!yepxmp())
            {
                Logger.Log(lyawiw.bsyjqt(56579), ConsoleColor.DarkYellow);
                return false;
            }

            if (footprintData is null)
            {
                footprintData = lyawgs.lxkgai(licenseKey, footprintFields);
            }

            if (footprint is null)
            {
                var hostname = footprintFields.trcrpe;
                if (hostname is null)
                {
                    hostname = "";
                }

                // Built only when no footprint is cached yet; later calls reuse it until
                // ValidateLicenseAsync replaces it.
                footprint = lyawht.rskwob(hostname, footprintData);
            }

            if (footprint != null)
            {
                // A check is skipped only when jxpkuz is true, ggprwa is false and epwkdv equals
                // the given key; any other combination, including a different key, returns true.
                if (footprint.jxpkuz)
                {
                    if (!footprint.ggprwa)
                    {
                        return footprint.epwkdv != licenseKey;
                    }
                }
            }

            return true;
        }

        private async static Task<bool> IsProductKeyRejectedAsync()
        {
            try
            {
                Logger.Log(lyawiw.bsyjqt(58055), ConsoleColor.DarkYellow);
                using (var client = new HttpClient())
                {
                    client.Timeout = Timeout;
                    // When set, the environment variable overrides the built-in endpoint, both for
                    // this GET and for the POST in RegisterFootprintAsync.
                    var apiEndpoint = Environment.GetEnvironmentVariable(EndpointVariableName);
                    if (apiEndpoint is null)
                    {
                        apiEndpoint = DefaultEndpoint;
                    }
                    // Each of the three footprintData values is escaped with EscapeDataString, and
                    // a null value becomes an empty string, so a missing footprintData still
                    // yields a well-formed query; a space, for example, is sent as %20.
                    var query = lyawgg.meigcz(apiEndpoint) + lyawiw.bsyjqt(58028) + System.Uri.EscapeDataString(footprintData?.yocmgo ?? "") + lyawiw.bsyjqt(57928) + System.Uri.EscapeDataString(footprintData?.narhba ?? "") + lyawiw.bsyjqt(57948) + System.Uri.EscapeDataString(footprintData?.narhbc ?? "");
                    var req = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(apiEndpoint + query),
                    };
                    var resp = await client.SendAsync(req).ConfigureAwait(false);
                    Logger.Log(lyawiw.bsyjqt(57936) + string.Format(lyawiw.bsyjqt(57900), resp.StatusCode), ConsoleColor.DarkYellow);
                    // Any non-2xx status counts the same as a rejection and returns true.
                    if (!resp.IsSuccessStatusCode)
                    {
                        IronSoftware.Logger.Log(lyawiw.bsyjqt(57837), ConsoleColor.DarkYellow);
                        return true;
                    }
                    var content = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                    Logger.Log(lyawiw.bsyjqt(57674) + content + lyawiw.bsyjqt(57721), ConsoleColor.DarkYellow);
                    if (string.IsNullOrEmpty(content) || content == lyawiw.bsyjqt(57625))
                    {
                        IronSoftware.Logger.Log(lyawiw.bsyjqt(57636), ConsoleColor.DarkYellow);
                        return true;
                    }
                    IronSoftware.Logger.Log(lyawiw.bsyjqt(57557), ConsoleColor.DarkYellow);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an HttpClient timeout, lands here; before logging, the
                // message goes through lyawgg.meigcy with a one-entry dictionary keyed by
                // DefaultEndpoint, and control then falls to the final return true.
                var exceptionMessage = lyawgg.meigcy(ex.Message, new Dictionary<string, string>() { { DefaultEndpoint, lyawiw.bsyjqt(57502) } });
                IronSoftware.Logger.Log(lyawiw.bsyjqt(57420) + exceptionMessage + lyawiw.bsyjqt(57721), ConsoleColor.DarkYellow);
            }
            return true;
        }

        private async static Task<bool> RegisterFootprintAsync(string licenseKey, lyawhb footprintFields)
        {
            // Built here as well, so this method does not depend on ShouldCheckLicense having run
            // first.
            if (footprintData is null)
            {
                footprintData = lyawgs.lxkgai(licenseKey, footprintFields);
            }

            try
            {
                Logger.Log(lyawiw.bsyjqt(59199), ConsoleColor.DarkYellow);
                using (var client = new HttpClient())
                {
                    client.Timeout = Timeout;
                    // footprintData is serialized by qclirz(false) and sent as a UTF-8 request
                    // body.
                    var content = new StringContent(footprintData.qclirz(false), System.Text.Encoding.UTF8, lyawiw.bsyjqt(59089));
                    var apiEndpoint = Environment.GetEnvironmentVariable(EndpointVariableName);
                    if (apiEndpoint is null)
                    {
                        apiEndpoint = DefaultEndpoint;
                    }
                    var req = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri(apiEndpoint),
                        Content = content
                    };
                    var resp = await client.SendAsync(req).ConfigureAwait(false);
                    Logger.Log(lyawiw.bsyjqt(59133) + string.Format(lyawiw.bsyjqt(59055), resp.StatusCode), ConsoleColor.DarkYellow);
                    if (!resp.IsSuccessStatusCode)
                    {
                        IronSoftware.Logger.Log(lyawiw.bsyjqt(59061), ConsoleColor.DarkYellow);
                        return false;
                    }
                    // Any 2xx status counts as success; the response body is never read.
                    return true;
                }
            }
            catch (Exception ex)
            {
                var exceptionMessage = lyawgg.meigcy(ex.Message, new Dictionary<string, string>() { { DefaultEndpoint, lyawiw.bsyjqt(58894) } });
                IronSoftware.Logger.Log(lyawiw.bsyjqt(58907) + exceptionMessage + lyawiw.bsyjqt(58832), ConsoleColor.DarkYellow);
            }
            // Reached only after an exception, so network errors and timeouts report failure
            // instead of propagating.
            return false;
        }
    }
}
