/*
 * JSON data object that Newtonsoft.Json maps by the exact property names in the attributes: a
 * license key, a message, an optional validity window and a block-list flag.
 */
using System;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseJsonObj : LicenseJsonBase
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

        /// <summary>
        /// InternalBlockList starts as false unless the JSON supplies it.
        /// </summary>
        public LicenseJsonObj()
        {
            InternalBlockList = false;
        }
    }
}
