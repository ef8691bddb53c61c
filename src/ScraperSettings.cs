using Iron.WebScraper.Extensions;

namespace Iron.WebScraper
{
    /// <summary>
    /// What the licence check reads of a scraper: the key its user gave, and this device.
    /// </summary>
    internal class ScraperSettings
    {
        public string LicenseKey;

        public string DeviceId = Helper.GetDeviceId();
    }
}
