/*
 * Holds license fields mapped to fixed JSON names, and ToString turns the object back into JSON.
 */
using Newtonsoft.Json;

namespace Iron.WebScraper.Models;

internal class LicenseData
{
    [JsonProperty("ProductName")]
    public string ProductName { get; set; }

    [JsonProperty("CustomerInfo")]
    public string CustomerInfo { get; set; }

    [JsonProperty("OrderId")]
    public string OrderId { get; set; }

    /// <summary>
    /// Keeps "Unlimited" when deserialized JSON omits LicenseType.
    /// </summary>
    [JsonProperty("LicenseType")]
    public string LicenseType { get; set; } = "Unlimited";

    [JsonProperty("ExpiryString")]
    public string ExpiryString { get; set; }

    public override string ToString() { return JsonConvert.SerializeObject(this); }
}
