/*
 * Carries the machine id, license key and project id, and ToString serializes them to JSON under
 * the attribute names.
 */
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseValidationRequest : ILicenseData
    {
        #region fields
        [JsonProperty("MachineId")]
        public string MachineId { get; set; }


        [JsonProperty("LicenseKey")]
        public string licenseKey { get; set; }

        [JsonProperty(nameof(ProjectId))]
        public string ProjectId { get; set; } = "";

        #endregion
        #region Methods
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
        #endregion
    }

}
