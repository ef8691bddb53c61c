/*
 * Decides whether a licence key may be used, throwing LicensingException when it may not.
 * CheckLicenceKeyIsNotExpired skips empty keys and, outside deployed environments, non-trial keys;
 * it then loads cached expiry data from app settings, lets CanUseCachedResult accept that cache
 * when it still matches the request, and otherwise queries the web service through
 * CheckLicenceKeyIsAllowed. Outcomes that pass are recorded by SaveCustomerDetails, which sets the
 * next due date and writes the settings file. The static expiryData and isTrialKey fields are
 * shared across calls, and isTrialKey always reflects the most recently checked key.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseKeySecretExpiryChecker
    {
        /// <summary>
        /// Holds the name of an environment variable that, when set, replaces APIUrlBase as the
        /// service address.
        /// </summary>
        private static readonly string APIKeyEnvironmentVariable;
        private static readonly string APIUrlBase;
        private static readonly string defaultProductCode;

        /// <summary>
        /// An in-memory cache that persists across calls; it stays null until settings return data
        /// or SaveCustomerDetails assigns it.
        /// </summary>
        private static LicenceKeyExpiryFileData expiryData;

        /// <summary>
        /// Overwritten by each check and read later by MakeLicenseKeyErrorMessageForCustomers.
        /// </summary>
        private static bool isTrialKey;

        internal static bool CheckLicenceKeyIsNotExpired(string licenceKeySecret, LicenseContext context)
        {
            if (WebScraperApplication.IsEmptyKey(licenceKeySecret))
            {
                return true;
            }

            isTrialKey = WebScraperApplication.IsTrialKey(licenceKeySecret);
            // Non-trial keys are verified only in deployed environments, while trial keys are
            // verified everywhere.
            if (!LicensingHelpers.IsDeployedEnvironment() && !isTrialKey)
            {
                return true;
            }

            // Settings are read only while the cache is null; once filled, later calls use the
            // in-memory copy that SaveCustomerDetails replaces.
            expiryData ??= ConfigHelper<LicenceKeyExpiryFileData>.ReadAppSettings(context.WebApiRootUrl, string.Empty);

            // The request carries the key hash, platform and architecture that the cache is
            // compared against.
            var request = LicenceKeyRequest.Create<LicenceKeyExpiryFileData>(licenceKeySecret);

            if (CanUseCachedResult(request, context))
            {
                return true;
            }

            Logger.Log($"Looking online to check if Customer-Developer ID '{context.WebApiRootUrl}' has an Extended Licence Key", ConsoleColor.DarkYellow);

            // Blocks on the async call; every await inside uses ConfigureAwait(false), so
            // continuations do not need the caller's synchronisation context.
            var ehaResult = CheckLicenceKeyIsAllowed(request).Result;
            // A null result means no usable answer (exception or unparsable body). Trial keys then
            // fail, while other keys pass and are cached as not allowed, which makes
            // CanUseCachedResult reject the cache and query again next call.
            if (ehaResult == null)
            {
                if (isTrialKey)
                {
                    throw new LicensingException(MakeLicenseKeyErrorMessageForCustomers(context));
                }
                SaveCustomerDetails(licenceKeySecret, context, request, false);
                return true;
            }
            // Only an explicit false blocks; a missing IsAllowed falls through to the later
            // checks.
            if (ehaResult.IsAllowed.HasValue && !ehaResult.IsAllowed.Value)
            {
                var message = ehaResult.Reason;
                if (message == null)
                {
                    message = StringTable.Get(47162);
                }
                throw new LicensingException(message);
            }
            if (isTrialKey)
            {
                // A trial key passes only if the service explicitly confirms it is a trial; a null
                // flag counts as not confirmed.
                if (ehaResult.IsTrialLicense == null || !ehaResult.IsTrialLicense.Value)
                {
                    var message = ehaResult.Reason;
                    if (message == null)
                    {
                        message = StringTable.Get(47113);
                    }
                    throw new LicensingException(message);
                }
            }
            // Checked after allowance and trial status, so their reasons take precedence over
            // expiry.
            if (ehaResult.IsExpired)
            {
                var message = ehaResult.Reason;
                if (message == null)
                {
                    message = StringTable.Get(47592);
                }
                throw new LicensingException(message);
            }
            // Reached only when every check passed, so the cache is saved as allowed.
            SaveCustomerDetails(licenceKeySecret, context, request, true);
            return true;
        }

        private static string MakeLicenseKeyErrorMessageForCustomers(LicenseContext context)
        {
            var message = new[]
            {
                StringTable.Get(46679),
                (isTrialKey ? StringTable.Get(46654) : StringTable.Get(46636)),
                StringTable.Get(46643),
                context.WebApiRootUrl,
                StringTable.Get(46599),
                context.ProductTag ?? defaultProductCode,
                StringTable.Get(46941)
            };

            return string.Concat(message);
        }

        /// <summary>
        /// Returns null on any exception or when the response cannot be parsed; the caller treats
        /// null as having no answer. Each call creates its own HttpClient with a 60-second timeout.
        /// </summary>
        internal static async Task<LicenseKeyExpiryResult> CheckLicenceKeyIsAllowed(LicenceKeyRequest request)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.Timeout = TimeSpan.FromSeconds(60);

                    var baseUrl = Environment.GetEnvironmentVariable(APIKeyEnvironmentVariable);
                    if (baseUrl == null)
                    {
                        baseUrl = APIUrlBase;
                    }
                    // The helper picks the separator from the base URL so that the query joins
                    // onto any query string the base URL already has.
                    var query = string.Concat(LicensingHelpers.GetUrlSeparator(baseUrl), request.ToQueryString());
                    var httpRequest = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(string.Concat(baseUrl, query))
                    };

                    // The status code is only logged, not checked; the body is read and parsed
                    // whatever the status.
                    var response = await httpClient.SendAsync(httpRequest).ConfigureAwait(false);
                    Logger.Log(string.Concat(StringTable.Get(45617), string.Format(StringTable.Get(46076), response.StatusCode)), ConsoleColor.DarkYellow);

                    var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var decodedContent = LicensingHelpers.DecodeResponse(responseContent);

                    Logger.Log(string.Concat(StringTable.Get(46025), decodedContent, StringTable.Get(45989)), ConsoleColor.DarkYellow);

                    var result = LicenseKeyExpiryResult.FromResponse(decodedContent);
                    if (result == null)
                    {
                        Logger.Log(StringTable.Get(46005), ConsoleColor.DarkYellow);
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Replaces the configured base URL in the exception text before logging.
                var message = LicensingHelpers.ReplaceAll(ex.Message, new Dictionary<string, string> { { APIUrlBase, StringTable.Get(45903) } });
                Logger.Log(string.Concat(StringTable.Get(45910), message, StringTable.Get(45989)), ConsoleColor.DarkYellow);
            }
            return null;
        }

        private static void SaveCustomerDetails(string licenceKeySecret, LicenseContext context, LicenceKeyRequest request, bool isAllowed)
        {
            var message = new[]
            {
                StringTable.Get(46936),
                (isAllowed ? StringTable.Get(46901) : StringTable.Get(46884)),
                StringTable.Get(46853),
                (isAllowed ? StringTable.Get(46869) : StringTable.Get(46873)),
                StringTable.Get(46308),
                context.WebApiRootUrl,
                StringTable.Get(46283)
            };
            Logger.Log(string.Concat(message), ConsoleColor.DarkYellow);

            // Trial keys wait their trial-day count and other keys wait 1, scaled by a factor from
            // NumberTable; a non-trial key is next due after 1 × that factor days.
            var daysToAdd = WebScraperApplication.IsTrialKey(licenceKeySecret) ? WebScraperApplication.GetTrialDays(licenceKeySecret) : 1;
            var nextCheckIsDue = DateTime.UtcNow.AddDays(daysToAdd * NumberTable.Get(640));
            // The cache is replaced before it is saved, so later calls in this process see the new
            // values even if they are never read back from the file.
            expiryData = new LicenceKeyExpiryFileData(licenceKeySecret, isAllowed, context.WebApiRootUrl, nextCheckIsDue)
            {
                Platform = request.Platform,
                Architecture = request.Architecture
            };
            expiryData.SaveChangesToSettingsFile();
        }

        /// <summary>
        /// Accepts the cache only when all of these hold, in order: it exists, it is allowed, it
        /// has the same customer ID, key hash, platform and architecture, it is not outdated and
        /// its check is not due. The first failing test decides which message is logged.
        /// </summary>
        private static bool CanUseCachedResult(LicenceKeyRequest request, LicenseContext context)
        {
            if (expiryData == null)
            {
                return false;
            }
            if (!expiryData.IsAllowed)
            {
                Logger.Log(StringTable.Get(46219), ConsoleColor.DarkYellow);
                return false;
            }
            if (expiryData.CustomerDeveloperID != context.WebApiRootUrl)
            {
                Logger.Log(StringTable.Get(46228), ConsoleColor.DarkYellow);
                return false;
            }
            if (expiryData.LicenceKeyHash != request.LicenceKeyHash)
            {
                Logger.Log("License key has changed", ConsoleColor.DarkYellow);
                return false;
            }
            if (expiryData.Platform != request.Platform)
            {
                Logger.Log(StringTable.Get(46127), ConsoleColor.DarkYellow);
                return false;
            }
            if (expiryData.Architecture != request.Architecture)
            {
                Logger.Log(StringTable.Get(46111), ConsoleColor.DarkYellow);
                return false;
            }
            if (expiryData.IsOutdated)
            {
                Logger.Log(string.Concat(StringTable.Get(46530), string.Format(StringTable.Get(46487), expiryData.LastChecked)), ConsoleColor.DarkYellow);
                return false;
            }
            if (expiryData.IsCheckDue)
            {
                Logger.Log(string.Concat(StringTable.Get(46407), string.Format(StringTable.Get(46383), expiryData.NextCheckIsDue)), ConsoleColor.DarkYellow);
                return false;
            }
            Logger.Log(string.Concat(StringTable.Get(46390), string.Format(StringTable.Get(46383), expiryData.NextCheckIsDue)), ConsoleColor.DarkYellow);
            return true;
        }

        /// <summary>
        /// Runs once before the first member access, filling the string fields that the methods
        /// above read.
        /// </summary>
        static LicenseKeySecretExpiryChecker()
        {
            APIKeyEnvironmentVariable = StringTable.Get(45799);
            APIUrlBase = StringTable.Get(45706);
            defaultProductCode = StringTable.Get(45785);
            isTrialKey = false;
        }
    }
}
