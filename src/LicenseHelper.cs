/*
 * Decides whether a license key may be used, trying the cheapest answers first: exempt keys, then
 * non-production keys when no revocation is flagged, then a cached license, and only then a
 * blocking call to the license server. The cache lives in a static field that is loaded once from
 * a cache file and replaced by CacheLicense after every server outcome that does not throw, so
 * later calls in the same process reuse it. IsProduction is also static; ApplyLicenseKey sets it
 * and BuildServerUnavailableMessage reads it, so the message reflects the key most recently
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseHelper
    {
        private static readonly string IRONSTOREAPIKEYENVIRONMENTVARIABLENAME = "IRONSTOREAPIKEY";
        private static readonly string IRONSTOREPRODURL = "https://license.example/api.license.check/api/v2/licensecheck/licensekey/";
        private static readonly string IRONSTORESTAGINGURL = "https://staging-license.example/api/v2/licensecheck/licensekey/";
        /// <summary>
        /// Stays null until the first ApplyLicenseKey call that gets past the early exits; after
        /// that it holds either what was read from the cache file or the model built by
        /// CacheLicense.
        /// </summary>
        private static LicenseCacheModel? LicenseCache = null;
        private static bool IsProduction = false;

        /// <summary>
        /// Has no false return path: the key is either accepted with true or rejected with a
        /// LicensingException.
        /// </summary>
        internal static bool ApplyLicenseKey(string? key, LibraryLicenseParams libraryParams)
        {
            if (LicenseKey.IsExempt(key))
            {
                return true;
            }

            IsProduction = LicenseKey.IsProductionLicenseKey(key);
            // A non-production key is accepted here without any cache or server check unless
            // Encoder reports a revocation.
            if (!Encoder.IsLicenseRevoked() && !IsProduction)
            {
                return true;
            }

            // The cache file is read only while the field is still null, so at most once per
            // process unless the read itself yields null.
            if (LicenseCache == null)
            {
                LicenseCache = LicenseCacheFile<LicenseCacheModel>.Read(libraryParams.ProductName, "");
            }

            var keyData = LicenseKeyData.FromKey<LicenseCacheModel>(key);
            // Any mismatch, expiry or due revalidation in the cached data falls through to the
            // server check below.
            if (IsCachedLicenseValid(keyData, libraryParams))
            {
                return true;
            }

            Logger.Log("Validating license for " + libraryParams.ProductName + " with the license server.", ConsoleColor.DarkYellow);

            // Blocking on Result holds the calling thread until the server answers or the
            // five-second timeout ends the request.
            var licdetails = ValidateLicenseWithLicenseServerAsync(keyData).Result;
            // A null result means the server could not be reached or its reply could not be read;
            // production keys fail hard, while any other key is cached as unverified and accepted.
            if (licdetails == null)
            {
                if (IsProduction)
                {
                    throw new LicensingException(BuildServerUnavailableMessage(libraryParams));
                }

                CacheLicense(key, libraryParams, keyData, false);
                return true;
            }

            // Only an explicit false rejects the key; a reply with no IsValid value passes this
            // check.
            if (licdetails.IsValid.HasValue && !licdetails.IsValid.Value)
            {
                throw new LicensingException(licdetails.Message ?? "License key is not valid.");
            }

            // Comparing with true means a missing IsProductionLicense value also rejects a
            // production key.
            if (IsProduction && licdetails.IsProductionLicense != true)
            {
                throw new LicensingException(licdetails.Message ?? "License key is not valid for production use.");
            }

            if (licdetails.IsRevoked)
            {
                throw new LicensingException(licdetails.Message ?? "License key has been revoked.");
            }

            // Reached only after the server reply passed the validity, production and revocation
            // checks.
            CacheLicense(key, libraryParams, keyData, true);
            return true;
        }

        /// <summary>
        /// The contact text falls back to the staging URL constant when the product gives no
        /// ProjectContact.
        /// </summary>
        private static string BuildServerUnavailableMessage(LibraryLicenseParams libraryParams)
        {
            return string.Concat(new[]
            {
                "License check error: the license server could not be reached",
                IsProduction ? " to validate a production license key" : " to validate the license key",
                ". Please check the network connection used by ",
                libraryParams.ProductName,
                " or see ",
                libraryParams.ProjectContact ?? IRONSTORESTAGINGURL,
                " for help."
            });
        }

        /// <summary>
        /// Never throws: exceptions are logged and turned into null, and null is also returned when
        /// the reply cannot be parsed. Each call creates and disposes its own HttpClient.
        /// </summary>
        internal static async Task<LicenseCacheModelJsonResponse?> ValidateLicenseWithLicenseServerAsync(LicenseKeyData keyData)
        {
            try
            {
                using HttpClient httpClient = new();

                httpClient.Timeout = TimeSpan.FromSeconds(5);
                // When the environment variable is set, its value is used as the base address
                // instead of the production URL.
                var environmentKey = Environment.GetEnvironmentVariable(IRONSTOREAPIKEYENVIRONMENTVARIABLENAME);
                if (environmentKey is null)
                {
                    environmentKey = IRONSTOREPRODURL;
                }
                var baseUrl = environmentKey;

                var url = Encoder.GetApiUrlForLicenseServer(baseUrl) + keyData.ToQueryString();

                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(baseUrl + url),
                };

                var response = await httpClient.SendAsync(request).ConfigureAwait(false);
                Logger.Log("License check error: " + string.Format("There was an error validating the license. Server response = {0}", response.StatusCode), ConsoleColor.DarkYellow);

                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                var b64Result = Encoder.CharCleanupSimple(result); // From Wide Char to Narrow Char
                Logger.Log("VERBOSE: Server Response Text = " + b64Result, ConsoleColor.DarkYellow);

                var licdetails = LicenseCacheModelJsonResponse.CreateFromBase64ItResponse(b64Result);
                if (licdetails == null)
                {
                    Logger.Log("License check error: the license server response could not be read.", ConsoleColor.DarkYellow);
                }

                return licdetails;
            }
            catch (Exception ex)
            {
                // The dictionary lets Encoder rewrite any mention of the production URL in the
                // exception text before it is logged.
                var message = Encoder.CorrectLicenseServerErrorMessage(ex.Message, new Dictionary<string, string>() { { IRONSTOREPRODURL, "SLACK_B2" } });
                Logger.Log("License check error: " + message, ConsoleColor.DarkYellow);
            }

            return null;
        }

        /// <summary>
        /// Replaces the static cache and persists it, so the next ApplyLicenseKey call in this
        /// process, or one that reads the file, sees this result.
        /// </summary>
        private static void CacheLicense(string? key, LibraryLicenseParams libraryParams, LicenseKeyData keyData, bool validatedByServer)
        {
            Logger.Log(string.Concat(new[]
            {
                "Caching ",
                validatedByServer ? "verified" : "unverified",
                " license",
                validatedByServer ? "" : " until the license server is reachable",
                " for ",
                libraryParams.ProductName,
                "."
            }), ConsoleColor.DarkYellow);

            // Only production keys get a caching period; for any other key cacheDays is 0, so
            // nextCheckDate equals now. A production key with 30 cache days cached at time T gets
            // T plus 30 days.
            var cacheDays = LicenseKey.IsProductionLicenseKey(key) ? LicenseKey.GetCacheDays(key) : 0;

            var now = DateTime.UtcNow;
            var nextCheckDate = now.AddDays(cacheDays);

            LicenseCache = new LicenseCacheModel(key, validatedByServer, libraryParams.ProductName, nextCheckDate)
            {
                Edition = keyData.Edition,
                Scope = keyData.Scope
            };
            LicenseCache.Save();
        }

        /// <summary>
        /// Runs its checks in a fixed order and returns false at the first failure, which sends
        /// ApplyLicenseKey on to the server; true is returned only when the cache is active,
        /// matches the product, key id, edition and scope, has not expired and is not due for
        /// revalidation.
        /// </summary>
        private static bool IsCachedLicenseValid(LicenseKeyData keyData, LibraryLicenseParams libraryParams)
        {
            if (LicenseCache is null)
            {
                return false;
            }

            if (!LicenseCache.IsActive)
            {
                Logger.Log("ERROR: License is cached and revoked!!", ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseCache.ProductName != libraryParams.ProductName)
            {
                Logger.Log("ERROR: License cache tampered - mismatched hash for machine and user name", ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseCache.LicenseId != keyData.Id)
            {
                Logger.Log("ERROR: License cache tampered - mismatched hash for license key", ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseCache.Edition != keyData.Edition)
            {
                Logger.Log("ERROR: License cache tampered - mismatched license keys", ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseCache.Scope != keyData.Scope)
            {
                Logger.Log("ERROR: License cache tampered - mismatched test license attribute", ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseCache.IsExpired)
            {
                Logger.Log("ERROR: Cached license has expired. " + string.Format("Expiry date: {0}", LicenseCache.ExpiryDate), ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseCache.IsRevalidationDue)
            {
                Logger.Log("Cached license needs to be revalidated. " + string.Format("Next check: {0}", LicenseCache.NextCheckDate), ConsoleColor.DarkYellow);
                return false;
            }

            Logger.Log("Using cached license. " + string.Format("Next check: {0}", LicenseCache.NextCheckDate), ConsoleColor.DarkYellow);
            return true;
        }
    }
}
