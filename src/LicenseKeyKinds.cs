namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// The key kinds Licensing.EnforceLicenseKey asks about. No key-format code of the project
    /// tells these kinds apart, so each answer is the one under which a key is checked with the
    /// licence server rather than passed without it.
    /// </summary>
    internal static class LicenseKeyKinds
    {
        public static bool IsAStandardESLicense(this string licenseKey) => true;

        public static bool IsDoNotThrow(this string licenseKey) => true;

        /// <summary>
        /// No days: a check is never taken from the cache.
        /// </summary>
        public static int GetCacheDays(this string licenseKey) => 0;

        public static bool IsWebFarmUser() => true;
    }
}
