/*
 * Holds a license-check answer that Newtonsoft.Json maps by the named JSON keys. It renders the
 * answer either as indented JSON or as a single readable line.
 */
namespace Iron.WebScraper.Extensions
{
    internal class LicenseReply
    {
        [Newtonsoft.Json.JsonProperty("ProductName")]
        public string ProductName { get; set; }

        [Newtonsoft.Json.JsonProperty("CustomerOrderInfo")]
        public string CustomerOrderInfo { get; set; }

        [Newtonsoft.Json.JsonProperty("LicenseType")]
        public string LicenseType { get; set; }

        [Newtonsoft.Json.JsonProperty("ExpiryString")]
        public string ExpiryString { get; set; }

        [Newtonsoft.Json.JsonProperty("KeyExpired")]
        public bool KeyExpired { get; set; }

        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        public string ToReplyString(bool keyExpired = false)
        {
            // The KeyExpired value shown here comes from the argument, not the property, so it
            // reads False unless the caller passes true.
            return $"ProductName: {ProductName} - CustomerOrginfInfo: {CustomerOrderInfo} - LicnseType: {LicenseType}, - KeyExpired: {keyExpired} - ExpiryString: {ExpiryString}";
        }
    }
}
