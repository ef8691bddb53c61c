/*
 * Holds one IP geolocation JSON result, mapping its snake_case names onto properties through
 * Newtonsoft.Json attributes. The static factories parse a single object or a list and turn any
 * parsing exception into null. ToString joins four of the location fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal partial class IPLocation
    {

        #region members
        [JsonProperty(PropertyName = "ip")]
        public string IP { get; set; }

        [JsonProperty(PropertyName = "continent_code")]
        public string ContinentCode { get; set; }

        [JsonProperty(PropertyName = "country_code_iso3")]
        public string CountryCodeISO3 { get; set; }

        [JsonProperty(PropertyName = "country_name")]
        public string CountryName { get; set; }

        [JsonProperty(PropertyName = "region_code")]
        public string RegionCode { get; set; }

        [JsonProperty(PropertyName = "region")]
        public string Region { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [JsonProperty(PropertyName = "postal")]
        public string Postal { get; set; }

        [JsonProperty(PropertyName = "timezone")]
        public string Timezone { get; set; }

        #endregion
        #region constructors
        /// <summary>
        /// Callers must handle null, which covers malformed or null input; JSON fields that are
        /// absent leave their properties null.
        /// </summary>
        public static IPLocation FromJson(string jsonResult)
        {
            try
            {
                return JsonConvert.DeserializeObject<IPLocation>(jsonResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static List<IPLocation> ListFromJson(string jsonResult)
        {
            try
            {
                // Expects a JSON array; a single object fails to parse and also yields null.
                return JsonConvert.DeserializeObject<List<IPLocation>>(jsonResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public override string ToString()
        {
            // Joins continent code, country, region and city with kfbafp between them; null parts
            // become empty text, but the separators stay.
            return ContinentCode + kfbafp + CountryName + kfbafp + Region + kfbafp + City;
        }
        #endregion
    }
}
