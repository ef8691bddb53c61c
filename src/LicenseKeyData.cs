/*
 * Holds license key details read from or written as JSON, and ToString returns that JSON.
 */
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// License Key Data
    /// </summary>

    internal partial class LicenseKeyData
    {

        #region members
        [JsonProperty("ProductName")]
        public string ProductName { get; set; }

        [JsonProperty("CustomerInfo")]
        public string CustomerInfo { get; set; }

        [JsonProperty("OrderId")]
        public string OrderId { get; set; }

        /// <summary>
        /// Keeps kfbaaj when the JSON has no LicenseType.
        /// </summary>
        [JsonProperty("LicenseType")]
        public string LicenseType { get; set; } = kfbaaj;

        /// <summary>
        /// Named differently in JSON: it is read from and written to "ExpiryString".
        /// </summary>
        [JsonProperty("ExpiryString")]
        public string ExpiryDate { get; set; }
        #endregion
        #region methods
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }

        #endregion
    }
}
