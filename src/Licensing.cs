/*
 * Checks a license key for web-farm and enterprise licenses against a remote tracking service,
 * keeping the last outcome in a saved cache record so later calls can skip the network.
 * EnforceLicenseKey drives the flow: it loads the cache once, asks IsLicenseCachedDataValidFor
 * whether that record still matches the current device, key and feature flags, and only otherwise
 * calls ValidateLicense. Every outcome, whether success or an offline failure, is written back
 * through SetCachingDataFor. The static fields isES and cachedLicenseTrackingResult are shared by
 * all calls, and the failed-validation count in that record drives the offline grace limit.
 */
using Iron.WebScraper;
using IronSoftware.Exceptions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// IronWebScraper licensing
    /// </summary>
    internal static class Licensing
    {
        /// <summary>
        /// Offline failures allowed before HasExceededGracePeriod reports true for do-not-throw
        /// keys.
        /// </summary>
        const int gracePeriod = 3;
        /// <summary>
        /// Overwritten on every enforcement call and read later by GetUnlicensedErrorMessage, so
        /// that message reflects the most recent key checked.
        /// </summary>
        static bool isES = false;
        private static readonly string DefaultISELicenceKey;
        private static readonly string ESHostUrl;
        private static readonly string BlankText;

        /// <summary>
        /// Loaded at most once per process, and then replaced in memory by every SetCachingDataFor
        /// call.
        /// </summary>
        private static LicenseTracking? cachedLicenseTrackingResult;

        // Validates the license key and throws a LicensingException when it is not valid.
        internal static bool EnforceLicenseKey(string? licenseKey, ScraperSettings settings)
        {
            if (String.IsNullOrEmpty(licenseKey))
                return true;

            isES = licenseKey.IsAStandardESLicense();
            bool doNotThrow = licenseKey.IsDoNotThrow();
            // Support for Web Farm and ES license.
            if (!LicenseKeyKinds.IsWebFarmUser() && !isES)
            {
                // Keys that are neither web-farm nor enterprise pass without any network or cache
                // work.
                return true;
            }

            if (cachedLicenseTrackingResult == null)
            {
                cachedLicenseTrackingResult = LicenseTracking.LoadLicenseKey(settings.DeviceId, "");
            }
            // A null device id becomes an empty string, so the fingerprint and token are still
            // built.
            var deviceIdFromJson = settings.DeviceId ?? "";

            var deviceToken = DeviceToken.Create(deviceIdFromJson, DeviceFingerprint.Compute(licenseKey ?? "", settings));
            var licenseRequest = LicenseRequest.Create<LicenseTracking>(licenseKey, deviceToken?.Value);

            // validate License 
            if (IsLicenseCachedDataValidFor(licenseRequest, settings))
            {
                // A cache hit is enough, except for do-not-throw keys, whose cached record must
                // also match the current LicenseTracking version; if not, they fall through to an
                // online check.
                if (!doNotThrow || IsCachedForCurrentVersion())
                {
                    return true;
                }
                IronSoftware.Logger.Log($"License found in caching layer of another version for {settings.DeviceId}.", ConsoleColor.DarkYellow);
            }

            IronSoftware.Logger.Log($"Validating License of Tracking {settings.DeviceId}.", ConsoleColor.DarkYellow);
            // Blocks on the async call, so this method stays synchronous.
            LicenseTrackingResponse? tracking = ValidateLicense(licenseRequest).Result;
            // A null response means the service was unreachable or its reply could not be parsed.
            if (tracking == null)
            {
                if (isES)
                {
                    throw new LicensingException(GetUnlicensedErrorMessage(settings));
                }
                // The check runs before this failure is counted: offline failures 1, 2 and 3 are
                // stored, and the fourth call finds a count of 3 and throws.
                if (doNotThrow && HasExceededGracePeriod(gracePeriod))
                {
                    throw new LicensingException(LicenseErrorMessages.ForOfflineLicense(settings, null));
                }
                // An offline failure is cached with isValid false, which raises the failed count
                // and still lets the caller continue.
                SetCachingDataFor(licenseKey, settings, licenseRequest, false);
                return true;
            }

            if (tracking.result == false)
            {
                throw new LicensingException(LicenseErrorMessages.ForInvalidLicense(settings, tracking.message));
            }

            // An enterprise key must come back flagged as enterprise, even if the service reports
            // it as valid.
            if (isES && tracking.isEnterprise != true)
            {
                throw new LicensingException(LicenseErrorMessages.ForInvalidLicense(settings, tracking.message));
            }

            if (tracking.isExpired)
            {
                throw new LicensingException(LicenseErrorMessages.ForExpiredLicense(settings, tracking.message));
            }

            // Exceeding the device limit is an error only for do-not-throw keys; other keys still
            // get cached as valid.
            if (doNotThrow && tracking.isDeviceLimitExceeded)
            {
                string ownerName = tracking.owner?.name ?? BlankText;
                throw new LicensingException(LicenseErrorMessages.ForDeviceLimit(settings.DeviceId, ownerName, tracking.message));
            }

            // License is valid. 
            SetCachingDataFor(licenseKey, settings, licenseRequest, true);
            return true;
        }

        /// <summary>
        /// Builds the message used when an enterprise key cannot be validated online, including the
        /// device id and the entered key, or a placeholder when the key is null.
        /// </summary>
        private static string GetUnlicensedErrorMessage(ScraperSettings settings)
        {
            var licensingException =
                            "IronWebScraper is unlicensed. \n" +
                            (isES ? "The enterprise license could not be validated. \n" : "The license could not be validated. \n") +
                            "Device: " +
                            settings.DeviceId +
                            ".\nLicense Key entered: " +
                            (settings.LicenseKey ?? BlankText) +
                            ".\nTo permanently remove this exception context, purchase a license key, or start a free trial " +
                            "at https://licensing.example/get-started/#trial-license ";
            return licensingException;
        }

        /// <summary>
        /// Returns the parsed tracking response, or null on any exception, which callers treat as
        /// offline mode.
        /// </summary>
        internal static async Task<LicenseTrackingResponse?> ValidateLicense(LicenseRequest licenseRequest)
        {
            try
            {
                // A new client is created and disposed per call, and the 30-second timeout caps
                // how long enforcement can block.
                using var client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(30);

                // ESHostUrl holds an environment variable name, and that variable's value
                // overrides the default host.
                string hostApi = Environment.GetEnvironmentVariable(ESHostUrl) ?? DefaultISELicenceKey;

                string url = DataUtilities.GetProtocolString(hostApi) + licenseRequest.ToQueryString();

                // License Tracking.

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(hostApi + url)
                };

                HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);

                IronSoftware.Logger.Log($"Code received on Api: {response.StatusCode}", ConsoleColor.DarkYellow);
                string result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response body is decrypted before JSON parsing, even for non-success status
                // codes; a parse result of null is only logged.
                string decryptedResult = DataUtilities.DecryptString(result);
                IronSoftware.Logger.Log($"License Tracking api response : {decryptedResult}.", ConsoleColor.DarkYellow);
                LicenseTrackingResponse? licenseTracking = LicenseTrackingResponse.CreateFromJSON(decryptedResult);
                if (licenseTracking == null)
                {
                    IronSoftware.Logger.Log("License Tracking Response is null", ConsoleColor.DarkYellow);
                }
                return licenseTracking;
            }
            catch (Exception exception)
            {
                // The default host is replaced with a placeholder in the logged exception message.
                string reason = DataUtilities.ReplaceWithDictionary(exception.Message, new Dictionary<string, string> { { DefaultISELicenceKey, "[server]" } });
                IronSoftware.Logger.Log($"Offline License Mode: {reason}.", ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// Assigns the readonly text fields before any static member runs.
        /// </summary>
        static Licensing()
        {
            ESHostUrl = "ES_HOST_URL";
            BlankText = "[Blank]";
            DefaultISELicenceKey = "https://license.example/api/";
        }

        private static void SetCachingDataFor(
            string? licenseKey,
            ScraperSettings settings,
            LicenseRequest licenseRequest,
            bool isValid)
        {
            IronSoftware.Logger.Log(
                "Caching " +
                (isValid ? "valid" : "failed") +
                " License Tracking" +
                (isValid ? "" : " (offline)") +
                " for " +
                settings.DeviceId +
                ".", ConsoleColor.DarkYellow);

            // The name is kept as declared, but the value stored is an expiry far beyond one day.
            DateTime tomorrow = default;
            DateTime now = default;

            // Enterprise keys take their cache length from the key; all others use 1.
            var day = licenseKey.IsAStandardESLicense() ? licenseKey.GetCacheDays() : 1;

            now = DateTime.UtcNow;
            // The multiplier is in years: a non-enterprise key gives 1 × 365 = 365 days, and a key
            // reporting 2 gives 730 days.
            tomorrow = now.AddDays(day * 365);

            cachedLicenseTrackingResult = new LicenseTracking(
                licenseKey,
                isValid,
                settings.DeviceId,
                tomorrow,
                GetFailedValidationCount(isValid))
            {
                hasCurlLicensed = licenseRequest.HasCurlLicensed,
                hasPdfLicensed = licenseRequest.HasPdfLicensed,
                hasViewPortScreenShot = licenseRequest.HasViewPortScreenShot
            };
            // Persists the new record, which the next process start reads back through
            // LoadLicenseKey.
            cachedLicenseTrackingResult.Save();
        }

        /// <summary>
        /// Returns true only when every check passes; each failing check logs its reason and
        /// returns false.
        /// </summary>
        private static bool IsLicenseCachedDataValidFor(LicenseRequest licenseRequest, ScraperSettings settings)
        {
            if (cachedLicenseTrackingResult == null)
            {
                return false;
            }
            if (!cachedLicenseTrackingResult.isActive)
            {
                IronSoftware.Logger.Log($"Expired: Cached License Tracking has expired.", ConsoleColor.DarkYellow);
                return false;
            }

            if (cachedLicenseTrackingResult.deviceId != settings.DeviceId)
            {
                IronSoftware.Logger.Log($"DeviceId doesn't match. Expired.", ConsoleColor.DarkYellow);
                return false;
            }

            // The cached tracking value must equal the request's license key, so changing the key
            // forces revalidation.
            if (cachedLicenseTrackingResult.tracking != licenseRequest.LicenseKey)
            {
                IronSoftware.Logger.Log($"Expired: License Tracking doesn't match.", ConsoleColor.DarkYellow);
                return false;
            }

            // A change in any feature flag since caching also invalidates the cache.
            if (cachedLicenseTrackingResult.hasCurlLicensed != licenseRequest.HasCurlLicensed)
            {
                IronSoftware.Logger.Log($"CURL Never Licensed for License Tracking Range. Expired.", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedLicenseTrackingResult.hasPdfLicensed != licenseRequest.HasPdfLicensed)
            {
                IronSoftware.Logger.Log($"PDF Never Licensed for License Tracking Range. Expired.", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedLicenseTrackingResult.hasViewPortScreenShot != licenseRequest.HasViewPortScreenShot)
            {
                IronSoftware.Logger.Log($"ViewPort screenshot licensing doesn't match. Expired.", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedLicenseTrackingResult.validationLimitReached)
            {
                IronSoftware.Logger.Log("Validations limit reached: " + string.Format("{0} , Expired", cachedLicenseTrackingResult.validationCount), ConsoleColor.DarkYellow);
                return false;
            }
            // A cached failed result is never accepted here, so after an offline failure each
            // later call tries the service again.
            if (cachedLicenseTrackingResult.isFailedValidation)
            {
                IronSoftware.Logger.Log("Cached License Tracking failed validation, expiry: " + string.Format("{0}", cachedLicenseTrackingResult.expiry), ConsoleColor.DarkYellow);
                return false;
            }

            IronSoftware.Logger.Log("Valid: License Tracking still valid. Same as before, expiry: " + string.Format("{0}", cachedLicenseTrackingResult.expiry), ConsoleColor.DarkYellow);
            return true;
        }

        private static bool IsCachedForCurrentVersion()
        {
            if (cachedLicenseTrackingResult != null)
            {
                return cachedLicenseTrackingResult.version == LicenseTracking.CurrentVersion;
            }
            return false;
        }

        /// <summary>
        /// Returns null for a valid result, which clears the count; otherwise returns the previous
        /// count plus one, with a missing count treated as 0, so the first failure stores 1.
        /// </summary>
        private static int? GetFailedValidationCount(bool isValid)
        {
            if (isValid)
            {
                return null;
            }

            int count;
            if (cachedLicenseTrackingResult != null)
            {
                count = cachedLicenseTrackingResult.failedValidations.GetValueOrDefault() + 1;
            }
            else
            {
                count = 1;
            }
            return count;
        }

        /// <summary>
        /// Returns false when there is no cache record or it has no failure count.
        /// </summary>
        private static bool HasExceededGracePeriod(int limit)
        {
            if (cachedLicenseTrackingResult != null && cachedLicenseTrackingResult.failedValidations.HasValue)
            {
                return cachedLicenseTrackingResult.failedValidations.Value >= limit;
            }
            return false;
        }
    }
}
