namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Names this device and key to the licence server; sent as the request's machine id.
    /// </summary>
    internal class DeviceToken
    {
        public string Value { get; }

        private DeviceToken(string value) => Value = value;

        public static DeviceToken Create(string deviceId, string fingerprint) => new DeviceToken($"{deviceId}-{fingerprint}");
    }

    internal static class DeviceFingerprint
    {
        /// <summary>
        /// A hash of the key on this device, so the token never carries the key itself.
        /// </summary>
        public static string Compute(string licenseKey, Iron.WebScraper.ScraperSettings settings) =>
            IronWebScraper.Encoder.ComputeHash($"{settings.DeviceId}:{licenseKey}");
    }
}
