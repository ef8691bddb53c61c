using Iron.WebScraper;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// The messages of the LicensingExceptions that Licensing.EnforceLicenseKey throws; the
    /// server's own message, when it sent one, ends each.
    /// </summary>
    internal static class LicenseErrorMessages
    {
        public static string ForInvalidLicense(ScraperSettings settings, string? message) =>
            "IronWebScraper license key is invalid. \nDevice: " + settings.DeviceId + Reason(message);

        public static string ForExpiredLicense(ScraperSettings settings, string? message) =>
            "IronWebScraper license key has expired. \nDevice: " + settings.DeviceId + Reason(message);

        public static string ForOfflineLicense(ScraperSettings settings, string? message) =>
            "IronWebScraper license could not be validated while offline too many times in a row. \nDevice: " + settings.DeviceId + Reason(message);

        /// <summary>
        /// Unlike the others, this takes the device id itself rather than settings.
        /// </summary>
        public static string ForDeviceLimit(string deviceId, string ownerName, string? message) =>
            "IronWebScraper license of " + ownerName + " has reached its device limit. \nDevice: " + deviceId + Reason(message);

        /// <summary>
        /// A null or empty message just ends the sentence with "."; otherwise the server's text
        /// follows on its own line, as in "...Device: d1.\nKey revoked".
        /// </summary>
        private static string Reason(string? message) => string.IsNullOrEmpty(message) ? "." : ".\n" + message;
    }
}
