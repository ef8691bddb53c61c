namespace Iron.WebScraper.Extensions;

/// <summary>
///     Holds current information about the current License key.
/// </summary>
internal class SubStatus
{
    /// <summary>
    ///     The Products name.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("ProductName")]
    public string ProductName { get; set; }

    /// <summary>
    ///     The Customers Order-Information.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("CustomerOrderInfo")]
    public string CustomerOrderInfo { get; set; }

    /// <summary>
    ///     The Type of the Customers License (Developer, Professional, Enterprise)
    /// </summary>
    [Newtonsoft.Json.JsonProperty("LicenseType")]
    public string LicenseType { get; set; }

    /// <summary>
    ///     The ExpiryDate of the Customers License.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("ExpiryString")]
    public string ExpiryString { get; set; }

    /// <summary>
    ///     True if the License expiry is in the past.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("KeyExpired")]
    public bool KeyExpired { get; set; }

    /// <summary>
    /// Indented JSON for diagnostics; toPlainString gives the human-readable sentence.
    /// </summary>
    public override string ToString()
    {
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
    }

    /// <summary>
    ///     This SubStatus JSON Object represented as a string.
    /// </summary>
    /// <param name="expired"></param>
    /// <returns></returns>
    public string toPlainString(bool expired = false)
    {
        // The expired flag is passed in and KeyExpired is not consulted, so the text says "valid"
        // whenever the caller omits it.
        return "Provided license key [" + ProductName + "] of [" + CustomerOrderInfo + "] for [" + LicenseType +
               "] is [" + (expired ? "expired" : "valid") + "] until " + ExpiryString;
    }
}
