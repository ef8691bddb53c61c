/*
 * Validates a license key against an online service and keeps the outcome in an encrypted local
 * cache so that later runs can skip the network call. ApiLicensing.EnsureLicense is the entry
 * point. It returns early for exempt keys or when no online check is needed, loads the cached
 * ApiKeyInfo once into a static field, and accepts it if it matches the current request and has
 * not aged out. Otherwise it calls ValidateApiKeyAsync, throws LicensingException on rejection,
 * and writes a fresh record through CreateCacheFile. ApiKeyInfo protects its cached fields with a
 * hash and decides how long a cached answer may be reused.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware.Exceptions;
using Newtonsoft.Json;

#nullable enable

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// The cached license record. It is read with ActivationKey.LoadCacheFile and written with
    /// SaveCacheFile, and its JSON properties hold what was learned from the last validation.
    /// </summary>
    [CacheFileSetting("OnlineValidation")]
    [CacheFileEncrypted(true)]
    internal class ApiKeyInfo : ActivationKey<ApiKeyInfo>
    {
        /// <summary>
        /// Reuse windows measured from CreatedUtc: 3600 seconds (one hour) for a cancelled answer
        /// and 86400 seconds (one day) for a valid one.
        /// </summary>
        private static readonly int CancelledCacheDurationInSeconds = 3600;
        private static readonly int ValidCacheDurationInSeconds = 86400;
        /// <summary>
        /// These two strings are the only Response values that LicenseExists accepts, so changing
        /// either one makes previously saved cache files unreadable as licenses.
        /// </summary>
        public static readonly string LicenseValid = "License Valid";
        public static readonly string LicenseCancelled = "License Canceled";
        private string? _Response;
        private string? _MachineId;
        private string? _ProjectId;

        [JsonProperty("Response")]
        public string? Response { 
            get => _Response; 
            set => _Response = value; 
        }

        [JsonProperty("MachineId")]
        public string? MachineId { 
            get => _MachineId; 
            set => _MachineId = value; 
        }
        [JsonProperty("ProjectId")]
        public string? ProjectId
        {
            get => _ProjectId;
            set => _ProjectId = value;
        }
        
        /// <summary>
        /// Returns True **only if** an untampered license with a known response exists.
        /// Returns False if the license doesn't exist or is not complete.
        /// </summary>
        [JsonIgnore()]
        public override bool LicenseExists
        {
            // Every required field must be non-empty and the stored GenerationHash must equal a
            // hash recomputed now. Editing any hashed field in the cache file therefore makes the
            // record count as absent.
            get
            {
                if (!string.IsNullOrEmpty(ApiKey)
                    && !string.IsNullOrEmpty(Response)
                    && !string.IsNullOrEmpty(ProjectName)
                    && UtcNow.HasValue
                    && !string.IsNullOrEmpty(GenerationHash)
                    && GenerationHash == GenerateHash())
                {
                    if (Response == LicenseValid || Response == LicenseCancelled)
                    { // Valid response
                        return true;
                        
                    }
                        
                }
                return false; // No license
            }
            
        }

        /// <summary>
        /// Returns False if the license is still valid in time.
        /// Returns True if the license has expired.
        /// </summary>
        [JsonIgnore()]
        public override bool LicenseExpired
        {
            // Worked cases: if CreatedUtc is 10:00 and Response is LicenseValid, the record
            // expires after 10:00 the next day. If Response is LicenseCancelled or null, it
            // expires after 11:00. Any other Response, or a missing CreatedUtc, counts as expired
            // immediately.
            get
            {
                if (CreatedUtc.HasValue)
                {
                    if (Response != null
                        && Response != LicenseCancelled)
                    {
                        if (Response == LicenseValid)
                        {
                            return CreatedUtc?.AddSeconds(ValidCacheDurationInSeconds) < DateTime.UtcNow;
                        }
                        return true; // unknown response
                    }
                    return CreatedUtc?.AddSeconds(CancelledCacheDurationInSeconds) < DateTime.UtcNow;
                }
                return true; // not valid
            }
        }
        
        public ApiKeyInfo()
        {
            
        }

        /// <summary>
        /// The hash is computed last, after all the fields set here, so that a fresh record passes
        /// the LicenseExists hash check. UtcNow holds the caller's datetime, which CreateCacheFile
        /// sets to the expiry moment.
        /// </summary>
        public ApiKeyInfo(string? apiKey, bool isValid, string email, DateTime datetime)
        {
            ApiKey = apiKey;
            Response = isValid ? LicenseValid : LicenseCancelled;
            ProjectName = email;
            UtcNow = datetime;
            GenerationHash = GenerateHash();
        }

        /// <summary>
        /// Joins seven fields with " | " in a fixed order and hashes the result. Reordering the
        /// fields or adding one changes every hash and invalidates all existing cache files.
        /// </summary>
        public override string GenerateHash()
        {
            var concat = string.Format(
                "{0} | {1} | {2} | {3} | {4} | {5} | {6}",
                ApiKey,
                MachineId,
                ProjectId,
                Response,
                ProjectName,
                UtcNow,
                CreatedUtc
                );
            return Security.Hsh512_32(concat);
        }
    }
    
    /// <summary>
    /// Holds the process-wide licensing state and runs the cached-then-online validation flow.
    /// </summary>
    static class ApiLicensing
    {
        static readonly string LicenseApiEnvironment = "IRON_SOFTWARE_LICENSE_API_TEST";
        static readonly string LicenseApiUrl = "https://license-api.example/Prod/validatekey";
        static readonly string RootApiKey = "RootApiKey";
        /// <summary>
        /// A single cached record shared by EnsureLicense, IsCachedKeyValid and CreateCacheFile. It
        /// is loaded from disk only once and replaced each time a new result is cached.
        /// </summary>
        static ApiKeyInfo? Key;
        /// <summary>
        /// Set on each EnsureLicense call and later read by devLicenceErrMsg, so the message
        /// reflects the most recent call.
        /// </summary>
        static bool isDevelopmentMode;
        
        internal static bool EnsureLicense(string? apiKey, ProjectKeyInfo projectKeyInfo)
        {
            if (SecurityGenerator.IsExemptKey(apiKey))
            {
                return true;
            }
            // Is Development Mode?
            isDevelopmentMode = SecurityGenerator.IsDev(apiKey);

            // Non-development keys skip all network and cache work when the online check is not
            // required. Development keys are always checked.
            if (!DataManipulation.ShouldRunOnlineCheck() && !isDevelopmentMode)
            {
                return true;
            }

            if (Key == null)
            {
                Key = ActivationKey<ApiKeyInfo>.LoadCacheFile(projectKeyInfo.ProjectName, "");// Load Cache File
            }

            var request = LicenseRequest.Create<ApiKeyInfo>(apiKey);
            if (IsCachedKeyValid(request, projectKeyInfo))
            {
                return true;
            }

            IronSoftware.Logger.Log("Validating License: " + projectKeyInfo.ProjectName + ".", ConsoleColor.DarkYellow);
            // Blocks on the async call. Because ValidateApiKeyAsync uses ConfigureAwait(false),
            // its continuations do not need the caller's synchronization context to resume.
            var result = ValidateApiKeyAsync(request).Result;
            // A null result means the request failed or the reply could not be parsed. A
            // development key fails hard here, while other keys are cached as cancelled and
            // allowed, so the next check comes after the one-hour cancelled window.
            if (result == null)
            {
                if (isDevelopmentMode)
                {
                    throw new LicensingException(devLicenceErrMsg(projectKeyInfo));
                }
                CreateCacheFile(apiKey, projectKeyInfo, request, false);
                return true;
            } // Return if result is null

            // The checks run in a fixed order: explicit rejection, then a development key the
            // server did not flag as development, then a generic error. The server's own Message
            // is preferred over each fallback text.
            if (result.Valid.HasValue && !result.Valid.Value)
            {
                var errorMessage = result.Message ?? "Unable to renew the license. Kindly renew the license at https://licensing.example/.";
                throw new LicensingException(errorMessage);
            }

            if (isDevelopmentMode && result.IsDevelopment != true)
            {
                var errorMessage = result.Message ?? "The development key was not accepted. Kindly visit https://licensing.example/.";
                throw new LicensingException(errorMessage);
            }

            if (result.HasError)
            {
                var errorMessage = result.Message ?? "Unable to validate the license. Kindly visit https://licensing.example/.";
                throw new LicensingException(errorMessage);
            }

            CreateCacheFile(apiKey, projectKeyInfo, request, true);
            return true;
        }

        /// <summary>
        /// Only called while isDevelopmentMode is true, so in practice the text reads "Expired".
        /// The MachineId falls back to the RootApiKey label.
        /// </summary>
        static string devLicenceErrMsg(ProjectKeyInfo projectKeyInfo) =>
            "Development Key " + (isDevelopmentMode ? "Expired" : "Not Valid")
            + " | Project: " + projectKeyInfo.ProjectName
            + " | Key Info: " + (projectKeyInfo.MachineId ?? RootApiKey)
            + " | Please Visit Nuget For Newer Version. A HELP GUIDE: https://licensing.example/license-keys/";

        static void CreateCacheFile(string? apiKey, ProjectKeyInfo projectKeyInfo, LicenseRequest request, bool status)
        {
            IronSoftware.Logger.Log(
                "Saving " + (status ? "valid" : "cancelled")
                + " license to cache" + (status ? "" : " (offline)")
                + " for project " + projectKeyInfo.ProjectName + ".",
                ConsoleColor.DarkYellow);
            // Example: a non-development key gives cacheDays 1, so the expiry is 7 days from now.
            // A development key whose GetCacheDays returns 2 gives 14 days.
            int cacheDays = SecurityGenerator.IsDev(apiKey) ? SecurityGenerator.GetCacheDays(apiKey) : 1;
            var timestamp = DateTime.UtcNow.AddDays(cacheDays * 7);
            Key = new ApiKeyInfo(apiKey, status, projectKeyInfo.ProjectName, timestamp)
            {
                MachineId = request.MachineId,
                ProjectId = request.ProjectId
            };
            Key.SaveCacheFile(); // Save license to cache file
        }

        /// <summary>
        /// The checks run from cheapest to most specific. The record must exist and pass its hash,
        /// then match the project name, key, machine and project id of the current request, and
        /// finally be within both its reuse window and its expiry. Each failed check is logged and
        /// forces an online validation.
        /// </summary>
        static bool IsCachedKeyValid(LicenseRequest request, ProjectKeyInfo projectKeyInfo)
        {
            if (Key == null)
            {
                return false;
            }
            if (!Key.LicenseExists)
            {
                IronSoftware.Logger.Log("Cached license not found or not valid.", ConsoleColor.DarkYellow);
                return false;
            }
            if (Key.ProjectName != projectKeyInfo.ProjectName)
            {
                IronSoftware.Logger.Log("Cached license belongs to another project.", ConsoleColor.DarkYellow);
                return false;
            }
            if (Key.ApiKey != request.ApiKey)
            {
                IronSoftware.Logger.Log("Cached license key does not match.", ConsoleColor.DarkYellow);
                return false;
            }
            if (Key.MachineId != request.MachineId)
            {
                IronSoftware.Logger.Log("Cached license machine does not match.", ConsoleColor.DarkYellow);
                return false;
            }
            if (Key.ProjectId != request.ProjectId)
            {
                IronSoftware.Logger.Log("Cached license project id does not match.", ConsoleColor.DarkYellow);
                return false;
            }
            // LicenseExpired is the short reuse window measured from CreatedUtc. Expired is
            // checked separately afterwards, and the log reports UtcNow as the expiry.
            if (Key.LicenseExpired)
            {
                IronSoftware.Logger.Log("Cached license needs validation. " + string.Format("Last validated: {0}", Key.CreatedUtc), ConsoleColor.DarkYellow);
                return false;
            }
            if (Key.Expired)
            {
                IronSoftware.Logger.Log("Cached license expired. " + string.Format("Expiry: {0}", Key.UtcNow), ConsoleColor.DarkYellow);
                return false;
            }
            IronSoftware.Logger.Log("Cached license is valid. " + string.Format("Expiry: {0}", Key.UtcNow), ConsoleColor.DarkYellow);
            return true;
        }

        internal static async Task<ApiResponse?> ValidateApiKeyAsync(LicenseRequest request)
        {
            try
            {
                // Create client and policy
                using HttpClient httpClient = new HttpClient();
                // Caps a slow license server at 20 seconds. A timeout surfaces as an exception in
                // the catch below and leads to a null return.
                httpClient.Timeout = TimeSpan.FromSeconds(20);
                // Target Url
                var environmentLicenseApi = Environment.GetEnvironmentVariable(LicenseApiEnvironment);
                // An environment variable, if present, replaces the default endpoint.
                if (environmentLicenseApi == null)
                {
                    environmentLicenseApi = LicenseApiUrl;
                }
                var licenseApiEndpoint = environmentLicenseApi;
                // QuerySeparator receives the endpoint and its result goes between the endpoint
                // and the request's query string.
                var query = DataManipulation.QuerySeparator(licenseApiEndpoint) + request.ToQueryString();
                HttpRequestMessage req = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(licenseApiEndpoint + query)
                };
                var response = await httpClient.SendAsync(req).ConfigureAwait(false);
                IronSoftware.Logger.Log("License API " + string.Format("CODE: {0}", response.StatusCode), ConsoleColor.DarkYellow);

                var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var sanitizedText = DataManipulation.Sanitize(text);
                IronSoftware.Logger.Log("LIC DATA REQUESTED: " + sanitizedText + ".", ConsoleColor.DarkYellow);

                // A null here is returned as-is, so callers treat an unparseable reply the same
                // way as a failed request.
                ApiResponse? jsonData = ApiResponse.CreateFromJsonString(sanitizedText);

                if (jsonData == null)
                {
                    IronSoftware.Logger.Log("Json Deserialize Failed", ConsoleColor.DarkYellow);
                }
                
                return jsonData;
            }
            catch (Exception exception)
            {
                // Any failure, including network errors, timeouts and URI errors, is swallowed.
                // The default endpoint in the message is replaced with a placeholder before
                // logging, and null is returned.
                var message = DataManipulation.Redact(exception.Message, new Dictionary<string, string>()
                {
                    { LicenseApiUrl, "[license api]" }
                });
                IronSoftware.Logger.Log("License validation failed: " + message + ".", ConsoleColor.DarkYellow);
            }
            return null;
        }
    }

}
