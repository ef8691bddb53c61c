/*
 * Carries the request data for a license check: the key, machine and project identifiers, location
 * and a development-environment flag. Create fills these from the license engine and environment
 * helpers, while ToHeader and SolveHeader write and read a compact bracketed "[KEY|value]" text
 * form. ToString gives the indented JSON form of the same object.
 */
using Newtonsoft.Json;
using System;

namespace Iron.WebScraper.Extensions
{
    class LicenseContext : LicenseBase
    {
        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }

        [JsonProperty("OnlyValidate")]
        public bool OnlyValidate { get; set; }

        [JsonProperty("GetSubStatus")]
        public bool GetSubStatus { get; set; }

        /// <summary>
        /// Takes the text before the first '-' of the key, so "AB-12-CD" gives "AB"; a key without
        /// '-' is returned whole, and a null key gives "".
        /// </summary>
        public string VersionSeperated => LicenseKey?.Split('-')[0] ?? "";

        [JsonProperty("MachineId")]
        public string? MachineId { get; set; }

        [JsonProperty("ProjectId")]
        public string? ProjectId { get; set; }

        [JsonProperty("Location")]
        public string? Location { get; set; }

        [JsonProperty("DevelopmentEnvironmentDetected")]
        public bool? DevelopmentEnvironmentDetected { get; set; }

        /// <summary>
        /// Machine id, project id and the development flag are gathered at creation time; location
        /// stays null unless supplied.
        /// </summary>
        public static LicenseContext Create<TClass>(string licenseKey, string? location = null)
        {
            return new LicenseContext
            {
                LicenseKey = licenseKey,
                MachineId = LicenseEngine.GetLicenseMachineId(),
                ProjectId = LicenseEngine.GetLicenseProjectId(),
                Location = location,
                DevelopmentEnvironmentDetected = DevelopmentEnvironment.IsDevelopmentEnvironmentDetected()
            };
        }
        public static LicenseContext SolveHeader(string header)
        {
            var licenseContext = new LicenseContext();
            // Only the leading '[' is trimmed; the string is then cut at every ']'.
            var headers = header.TrimStart('[').Split(']');
            for (var i = 0; i < headers.Length; i++)
            {
                var headerPart = headers[i];
                var headerItem = headerPart.Split('|');
                var headerKey = headerItem[0];
                // A part with no '|' gets an empty value instead of throwing.
                var headerValue = headerItem.Length >= 2 ? headerItem[1] : "";
                // Keys are compared case-sensitively, unknown keys are ignored, and a repeated key
                // overwrites the earlier value. GSS sets the flag true whatever its value.
                if ("GLS".Equals(headerKey)) licenseContext.LicenseKey = headerValue;
                else if ("GSS".Equals(headerKey)) licenseContext.GetSubStatus = 1 == 1;
                else if ("LMID".Equals(headerKey)) licenseContext.MachineId = headerValue;
                else if ("PID".Equals(headerKey)) licenseContext.ProjectId = headerValue;
                else if ("LOC".Equals(headerKey)) licenseContext.Location = headerValue;
                else if ("DED".Equals(headerKey)) licenseContext.DevelopmentEnvironmentDetected = Convert.ToBoolean(headerValue);
            };
            return licenseContext;
        }

        public string ToHeader()
        {
            // OnlyValidate and GetSubStatus are not written, and a null field leaves its value
            // slot empty.
            return $"[GLS|{LicenseKey}][LMID|{MachineId}][PID|{ProjectId}][LOC|{Location}][DED|{DevelopmentEnvironmentDetected}]";
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
