/*
 * Checks a license key against a remote license server and caches the outcome so that repeat
 * checks can be skipped. VerifyLicense is the entry point. NeedsServerCheck first uses the cached
 * response to decide whether the server is needed at all. IsKeyUnconfirmedAsync then asks the
 * server with a GET, and only when that does not confirm the key does RecordUsageAsync POST the
 * request. The request and the cached response live in static fields shared across calls, and each
 * outcome that reaches the server is stored with a seven-day expiry and written to disk.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using static IronSoftware.Logger;

namespace Iron.WebScraper.Extensions
{
    internal static partial class Util
    {
        /// <summary>
        /// Applied to each HttpClient that the two server calls create, so a change affects only
        /// requests started afterwards.
        /// </summary>
        public static TimeSpan HttpClientTimeoutDuration
        {
            get { return timeoutDuration; }
            set
            {
                Log($"Setting HttpClient timeout to {value.TotalSeconds} seconds", ConsoleColor.DarkYellow);
                timeoutDuration = value;
            }
        }

        private static readonly string IRON_SOFTWARE_LICENSE = "IRONSOFTWARE_LICENSE";
        /// <summary>
        /// Fallback endpoint for both requests when the environment variable is unset; it is also
        /// the key of the context dictionary in both catch blocks.
        /// </summary>
        private static readonly string APIURL = "http://usage.example/api/recordusage";
        /// <summary>
        /// Five seconds until the property setter replaces it.
        /// </summary>
        private static TimeSpan timeoutDuration = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Outcome of the last server check, loaded lazily from the key in NeedsServerCheck and
        /// replaced after every server round trip.
        /// </summary>
        private static LicenseResponse cachedLicenseResponse;
        /// <summary>
        /// Built once from the first key and license seen and reused by later calls, even when
        /// those calls pass a different key.
        /// </summary>
        private static LicenseRequest licenseRequest;
        /// <summary>
        /// Lifetime of a cached response: a check at time T yields an expiry of T plus 7 days.
        /// </summary>
        private static readonly int CACHE_DAYS_DURATION = 7;

        public static async Task VerifyLicense(string licenseKey, License license)
        {
            if (!NeedsServerCheck(licenseKey, license))
                return;

            // A false result means the server accepted the key, so the response is cached as valid
            // and no usage is recorded.
            if (!await IsKeyUnconfirmedAsync().ConfigureAwait(false))
            {
                cachedLicenseResponse = new LicenseResponse(licenseRequest ?? LicenseRequest.Create(licenseKey, license), true, license.LicenseKey, DateTime.UtcNow.AddDays(CACHE_DAYS_DURATION));
                cachedLicenseResponse.WriteResultsToDisk();
                return;
            }

            // Reached only when the key was not confirmed; the recording result becomes the cached
            // validity, so a failed POST caches an invalid response for 7 days.
            bool isRecorded = await RecordUsageAsync(licenseKey, license).ConfigureAwait(false);

            cachedLicenseResponse = new LicenseResponse(licenseRequest ?? LicenseRequest.Create(licenseKey, license), isRecorded, license.LicenseKey, DateTime.UtcNow.AddDays(CACHE_DAYS_DURATION));
            cachedLicenseResponse.WriteResultsToDisk();

            if (isRecorded == false)
            {
                Log("The license server determines that the license key isn't valid\nThey will ask for income analysis from previously running the software and whatnot.", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Determines if the license server has to be contacted for the passed in license key
        /// </summary>
        private static bool NeedsServerCheck(string licenseKey, License license)
        {
            // When checks are disabled, nothing is contacted and nothing is cached.
            if (!IsServerCheckEnabled())
            {
                Log("The license server check is disabled.", ConsoleColor.DarkYellow);
                return false;
            }

            if (licenseRequest == null)
            {
                licenseRequest = LicenseRequest.Create(licenseKey, license);
            }

            // We'll cache the license response so we're not always needing to go on over to our central server
            if (cachedLicenseResponse == null)
            {
                // With nothing cached yet, FromKey builds the response from the license's key,
                // passing a null key as an empty string.
                cachedLicenseResponse = LicenseResponse.FromKey(license.LicenseKey ?? "", licenseRequest);
            }

            // A valid, unexpired cache skips the server only if it was issued for the same key, so
            // a different key forces a new check. Any other cache state, including an expired one,
            // falls through to true.
            if (cachedLicenseResponse != null && cachedLicenseResponse.IsValid && !cachedLicenseResponse.IsExpired)
            {
                return cachedLicenseResponse.LicenseKey != licenseKey;
            }

            return true;
        }

        /// <summary>
        /// Asks the license server about the cached license request; true when the server does not confirm it
        /// </summary>
        private static async Task<bool> IsKeyUnconfirmedAsync()
        {
            try
            {
                Log("Contacting license server...", ConsoleColor.DarkYellow);
                using (var client = new HttpClient())
                {
                    client.Timeout = HttpClientTimeoutDuration;

                    // An environment variable, whose name the constant above holds, overrides the
                    // endpoint. Only a null value falls back to the default, so an empty value is
                    // used as is.
                    var apiUrl = Environment.GetEnvironmentVariable(IRON_SOFTWARE_LICENSE);
                    if (apiUrl == null)
                        apiUrl = APIURL;
                    // Each request field is escaped, and a null request or null field is sent as
                    // an empty value.
                    string uri = $"{apiUrl.QueryPrefix()}license_request={Uri.EscapeDataString(licenseRequest?.LicenseKey ?? "")}&ironscraper_version={Uri.EscapeDataString(licenseRequest?.Version ?? "")}&machine_os={Uri.EscapeDataString(licenseRequest?.MachineOs ?? "")}";

                    var request = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(apiUrl + uri)
                    };

                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    Log($"Response status from license server: {response.StatusCode}", ConsoleColor.DarkYellow);

                    // A non-success status, an empty body, the exact text "Invalid License", or
                    // any exception all count as unconfirmed. Only a successful response with any
                    // other non-empty body returns false.
                    if (!response.IsSuccessStatusCode)
                    {
                        Log("Unable to contact the server to verify license", ConsoleColor.DarkYellow);
                        return true;
                    }

                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    Log($"Response from server: {content}", ConsoleColor.DarkYellow);

                    if (string.IsNullOrEmpty(content) || content == "Invalid License")
                    {
                        Log("The license server determines that the license key is invalid.", ConsoleColor.DarkYellow);
                        return true;
                    }

                    Log("The license server accepts the provided license key.", ConsoleColor.DarkYellow);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The message is decorated with a context note keyed by the default endpoint, even
                // when an override endpoint was used.
                var exWithContext = ex.Message.Decorate(new Dictionary<string, string>
                {
                    { APIURL, "Timeout was pretty quick, since built-in license program needs to run in under 200ms we set the timeout to 150ms, perhaaps the website is down." }
                });

                Log($"There was an issue making request to license server, we advise immediate review of the request: {exWithContext}", ConsoleColor.DarkYellow);
                return true;
            }
        }

        /// <summary>
        /// Sends the license request to the license server to record the usage
        /// </summary>
        private static async Task<bool> RecordUsageAsync(string licenseKey, License license)
        {
            // Covers callers that reach this method before NeedsServerCheck has built the shared
            // request.
            if (licenseRequest == null)
            {
                licenseRequest = LicenseRequest.Create(licenseKey, license);
            }

            try
            {
                Log("Recording license usage...", ConsoleColor.DarkYellow);
                using (var client = new HttpClient())
                {
                    client.Timeout = HttpClientTimeoutDuration;

                    // The request is serialized with ToJson(false) and sent as a UTF-8 JSON body
                    // to the endpoint itself, with no query string.
                    var content = new StringContent(licenseRequest.ToJson(false), Encoding.UTF8, "application/json");

                    var apiUrl = Environment.GetEnvironmentVariable(IRON_SOFTWARE_LICENSE);
                    if (apiUrl == null)
                        apiUrl = APIURL;

                    var request = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri(apiUrl),
                        Content = content
                    };

                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    Log($"Response status from license usage record: {response.StatusCode}", ConsoleColor.DarkYellow);

                    // Only the status code decides the result, and the body is never read. A
                    // non-success status or any exception returns false, which VerifyLicense then
                    // caches as invalid.
                    if (!response.IsSuccessStatusCode)
                    {
                        Log("Unable to record the license usage", ConsoleColor.DarkYellow);
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                var exWithContext = ex.Message.Decorate(new Dictionary<string, string>
                {
                    { APIURL, "The license usage could not be recorded, perhaps the website is down." }
                });

                Log($"There was an issue recording the license usage: {exWithContext}", ConsoleColor.DarkYellow);
                return false;
            }
        }
    }
}
