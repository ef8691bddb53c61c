/*
 * Holds the fields of a client account key response, mapped by Newtonsoft.Json property names,
 * adding a license key, message, validity dates and a block-list flag to JsonResponseBase.
 */
#nullable enable
namespace Iron.WebScraper.Extensions
{
    using System;

    internal class JSON_ClientAccountKeyData : JsonResponseBase
    {
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }
        [Newtonsoft.Json.JsonProperty("Message")]
        public string? Message { get; set; }
        [Newtonsoft.Json.JsonProperty("DateFrom")]
        public Nullable<DateTime> DateFrom { get; set; }
        [Newtonsoft.Json.JsonProperty("DateTo")]
        public Nullable<DateTime> DateTo { get; set; }
        [Newtonsoft.Json.JsonProperty("InternalBlockList")]
        public bool InternalBlockList { get; set; }

        public JSON_ClientAccountKeyData()
        {
            // Stays true whenever the JSON omits the property, since Newtonsoft.Json only sets
            // members present in the payload.
            InternalBlockList = true;
        }
    }
}
