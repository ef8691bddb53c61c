/*
 * Holds license details whose JSON property names are fixed by attributes, and renders them either
 * as indented JSON or as a single human-readable summary line.
 */
using Newtonsoft.Json;
using System;

namespace Iron.WebScraper.Extensions
{
    class LicenseContentBase
    {
        [JsonProperty("ProductName")]
        public string? ProductName { get; set; }

        [JsonProperty("CustomerOrderInfo")]
        public string? CustomerOrderInfo { get; set; }

        [JsonProperty("LicenseType")]
        public string? LicenseType { get; set; }

        [JsonProperty("ExpiryString")]
        public string? ExpiryString { get; set; }

        [JsonProperty("KeyExpired")]
        public bool KeyExpired { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// With the flag false the conditional inserts an empty string, so two spaces sit between
        /// "Valid Until" and the expiry text, e.g. "Valid Until  2030"; with it true the line reads
        /// "Valid Until more than 2030".
        /// </summary>
        public string GetMessage(bool hasRenewableSubscription = false)
        {
            return $"Product: {ProductName}, " +
                $"Info: {CustomerOrderInfo}, " +
                $"Type: {LicenseType}, " +
                $"Valid Until {(hasRenewableSubscription ? "more than" : "")} " +
                ExpiryString;
        }
    }
}
