using System;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// The last licence check of a key on this device, kept in the licence-file store under the
    /// device id, so that Licensing.EnforceLicenseKey can reuse it until it expires.
    /// </summary>
    internal class LicenseTracking : License<LicenseTracking>
    {
        /// <summary>
        /// An entry written by another version of the library does not count for do-not-throw keys.
        /// </summary>
        public static readonly string CurrentVersion = typeof(LicenseTracking).Assembly.GetName().Version.ToString();

        /// <summary>
        /// The licence key the entry was saved for.
        /// </summary>
        public string tracking;
        public string deviceId;
        public DateTime expiry;
        public bool isFailedValidation;
        public int? failedValidations;
        public string version = CurrentVersion;
        public bool hasCurlLicensed;
        public bool hasPdfLicensed;
        public bool hasViewPortScreenShot;
        public bool validationLimitReached;
        public int validationCount;

        public LicenseTracking()
        {
        }

        /// <summary>
        /// The device id is the entry's product name, so Save writes it where
        /// LoadLicenseKey(deviceId, "") reads it.
        /// </summary>
        public LicenseTracking(string licenseKey, bool isValid, string deviceId, DateTime expiry, int? failedValidations)
        {
            tracking = licenseKey;
            isFailedValidation = !isValid;
            this.deviceId = deviceId;
            this.expiry = expiry;
            this.failedValidations = failedValidations;
            ProductName = deviceId;
        }

        [JsonIgnore]
        public bool isActive => expiry > DateTime.UtcNow;

        /// <summary>
        /// A stored entry is trusted only while its checksum matches its fields.
        /// </summary>
        [JsonIgnore]
        public override bool IsValid => Checksum == ComputeChecksum();

        public override string ComputeChecksum()
        {
            var fields = $"{tracking}|{deviceId}|{expiry:O}|{isFailedValidation}|{failedValidations}|{version}|{hasCurlLicensed}|{hasPdfLicensed}|{hasViewPortScreenShot}";
            return IronWebScraper.Encoder.ComputeHash(fields);
        }
    }

    /// <summary>
    /// The licence server's answer to a check, as JSON once decrypted.
    /// </summary>
    internal class LicenseTrackingResponse
    {
        public bool result;
        public string message;
        public bool? isEnterprise;
        public bool isExpired;
        public bool isDeviceLimitExceeded;
        public LicenseOwner owner;

        internal class LicenseOwner
        {
            public string name;
        }

        public static LicenseTrackingResponse CreateFromJSON(string json) =>
            System.Text.Json.JsonSerializer.Deserialize<LicenseTrackingResponse>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
    }
}
