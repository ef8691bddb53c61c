/*
 * Builds and parses the data used to ask about a license key. A request is filled from a key plus
 * machine and project ids, rendered as a query string, and rebuilt from such a string by
 * FromString. The file also defines a table-stored message tied to a license key, which counts as
 * valid only inside its date window. Both classes expose LicenseKey through ILicenseData.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseRequest : ILicenseData
    {
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string LicenseKey { get; set; }

        [Newtonsoft.Json.JsonProperty("OnlyValidate")]
        public bool OnlyValidate { get; set; }

        [Newtonsoft.Json.JsonProperty("GetSubStatus")]
        public bool GetSubStatus { get; set; }

        /// <summary>
        /// This is the part of the key before the first backslash: "abc\def" gives "abc", a key
        /// with no backslash is returned whole, and a null key gives an empty string. It has no
        /// JsonProperty attribute, yet ToString still writes it because Newtonsoft.Json serializes
        /// public getters.
        /// </summary>
        public string ClientKey { 
        get{
                
            if (LicenseKey != null)
            {
                return LicenseKey.Split('\\')[0];
         }
            return "";
            }
        }
        

        /// <summary>Defines MachineId</summary>
        [Newtonsoft.Json.JsonProperty("MachineId")]
        public string MachineId { get; set; }

        /// <summary>Defines ProjectId</summary>
        [Newtonsoft.Json.JsonProperty("ProjectId")]
        public string ProjectId { get; set; }

        /// <summary>Defines Location</summary>
        [Newtonsoft.Json.JsonProperty("Location")]
        public string Location { get; set; }

        public static LicenseRequest FromKey<TLicenseKeyDataClass>(string key)
        {

            // The machine and project ids come from Helper at call time, and Location starts as
            // null.
            var data = new LicenseRequest
            {
                LicenseKey = key,
                MachineId = Helper.GetDeviceId(),
                ProjectId = Helper.GetCallingAssemblyId(),
                Location = null
            };
            
            return data;
        }

        /// <summary>
        /// A request for the key from this device, identified by its device token.
        /// </summary>
        public static LicenseRequest Create<TLicenseKeyDataClass>(string key, string deviceToken)
        {
            var data = FromKey<TLicenseKeyDataClass>(key);
            // This overwrites the machine id that FromKey took from Helper, so the request carries
            // the device token instead.
            data.MachineId = deviceToken;
            return data;
        }

        /// <summary>The features the key is checked for; none is asked for yet.</summary>
        public bool HasCurlLicensed { get; set; }

        public bool HasPdfLicensed { get; set; }

        public bool HasViewPortScreenShot { get; set; }

        public static LicenseRequest FromString(string s)
        {
            var data = new LicenseRequest();
            // Leading copies of one separator character are dropped, then the rest is split into
            // name/value pairs; a null string throws here.
            string[] strlines = s.TrimStart((char)0x3F).Split((char)0x26);
            foreach (var strchik in strlines)
            {
                string[] strkey = strchik.Split((char)0x3D);
                // A pair that does not split into exactly two parts is ignored, so a value that
                // itself contains the pair separator is lost.
                if (strkey.Length != 0x2)
                {
                    continue;
                }
                string strtype = strkey[0x0];
                string strvalue = strkey[0x1];

                // A later duplicate of a name overwrites the earlier one, and unknown names fall
                // through to default.
                switch (strtype)
                {
                    case "LicenseKey":
                        data.LicenseKey = strvalue;
                        break;
                    case "GetSubStatus":
                        // The flag is set whenever the name appears, whatever its value;
                        // OnlyValidate has no case and stays false.
                        data.GetSubStatus = true;
                        break;
                    case "MachineId":
                        data.MachineId = strvalue;
                        break;
                    case "ProjectId":
                        data.ProjectId = strvalue;
                        break;
                    case "Location":
                        data.Location = strvalue;
                        break;
                    
                    default:
                        break;
                }
            }
        
          return data;
        }

        public string ToQueryString()
        {
            // Values are joined without escaping. A null Location writes "Location=", which
            // FromString reads back as an empty string rather than null.
            return "?LicenseKey=" + LicenseKey + "&MachineId=" + MachineId + "&ProjectId=" + ProjectId + "&Location=" + Location;
        }

        public override string ToString()
        {
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }

    internal class LicenseMessageEntity : Azure.Data.Tables.ITableEntity, ILicenseData
    {
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string LicenseKey { get; set; }

        [Newtonsoft.Json.JsonProperty("Message")]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonProperty("PartitionKey")]
        public string PartitionKey { get; set; } = "JeytqicwRP43tH6Lo";

        [Newtonsoft.Json.JsonProperty("RowKey")]
        public string RowKey { get; set; } = Guid.NewGuid().ToString();

        [Newtonsoft.Json.JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

        /// <summary>
        /// ETag.All matches any stored version of the row.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ETag")]
        public Azure.ETag ETag { get; set; } = Azure.ETag.All;

        [Newtonsoft.Json.JsonProperty("DateFrom")]
        public DateTime DateFrom { get; set; } = DateTime.SpecifyKind(new DateTime(1970, 1, 1), DateTimeKind.Utc);

        [Newtonsoft.Json.JsonProperty("DateTo")]
        public DateTime DateTo { get; set; } = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

        /// <summary>
        /// This is true only while the current UTC time lies between DateFrom and DateTo inclusive;
        /// with the defaults, that is any time from 1970 on.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool Valid => DateFrom <= DateTime.UtcNow && DateTo >= DateTime.UtcNow;
    }
}
