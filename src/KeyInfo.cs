/*
 * Holds license key details as a JSON-mapped model and renders them either as indented JSON or as
 * labeled lines separated by CRLF for display.
 */
#nullable enable
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal class KeyInfo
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
        /// Builds one "label: value" line per field, joined with CRLF, and appends ExpiryString
        /// last. The KeyExpired line comes from the keyValid argument and not from the KeyExpired
        /// property: true prints False, anything else prints True.
        /// </summary>
        public string ToDisplayString(bool keyValid = false)
        {
            string text = "ProductName: " + ProductName + "\r\nCustomerOrderInfo: " + CustomerOrderInfo + "\r\nLicenseType: " + LicenseType + "\r\nKeyExpired: " + (keyValid ? "False" : "True");
            text = text + "\r\nExpiryString: " + ExpiryString;
            return text;
        }
    }
}
