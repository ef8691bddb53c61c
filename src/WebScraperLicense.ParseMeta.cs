/*
 * Holds a license service reply, mapped by Newtonsoft.Json property names, with the key, a
 * message, an optional date range and a block-list flag.
 */
using Newtonsoft.Json;
using System;

namespace Iron.WebScraper.Extensions
{
    internal class WebScraperLicenseResponse : LicenseExceptionModel
    {
        [JsonProperty("LicenseKey")]
        public string LicenseKey { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("DateFrom")]
        public DateTime? DateFrom { get; set; }

        [JsonProperty("DateTo")]
        public DateTime? DateTo { get; set; }

        [JsonProperty("InternalBlockList")]
        public bool InternalBlockList { get; set; }

        public WebScraperLicenseResponse()
        {
            // Replies that omit InternalBlockList keep true, because Newtonsoft.Json sets only the
            // properties present in the JSON.
            InternalBlockList = true;
        }
    }
}
