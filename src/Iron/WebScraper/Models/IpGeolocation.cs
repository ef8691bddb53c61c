using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.WebScraper.Models;

/// <summary>
/// A model class for response of IpGeolocation provider
/// </summary>
internal class IpGeolocation
{
    /// <summary>
    /// Host IP
    /// </summary>
    [JsonProperty(PropertyName = "ip")]
    public string Ip { get; set; }

    /// <summary>
    /// Continent code
    /// </summary>
    [JsonProperty(PropertyName = "continent_code")]
    public string Continent { get; set; }

    /// <summary>
    /// Country code
    /// </summary>
    [JsonProperty(PropertyName = "country_code_iso3")]
    public string CountryCodeIso3 { get; set; }

    /// <summary>
    /// Country name
    /// </summary>
    [JsonProperty(PropertyName = "country_name")]
    public string Country { get; set; }

    /// <summary>
    /// Region code
    /// </summary>
    [JsonProperty(PropertyName = "region_code")]
    public string RegionCode { get; set; }

    /// <summary>
    /// Region name
    /// </summary>
    [JsonProperty(PropertyName = "region")]
    public string Region { get; set; }

    /// <summary>
    /// City name
    /// </summary>
    [JsonProperty(PropertyName = "city")]
    public string City { get; set; }

    /// <summary>
    /// Postal code
    /// </summary>
    [JsonProperty(PropertyName = "postal")]
    public string PostalCode { get; set; }

    /// <summary>
    /// Timezone
    /// </summary>
    [JsonProperty(PropertyName = "timezone")]
    public string Timezone { get; set; }

    /// <summary>
    /// Deserialize JSON data to IpGeolocation object
    /// </summary>
    /// <param name="json">JSON data</param>
    /// <returns>IpGeolocation object</returns>
    public static IpGeolocation? FromJson(string json)
    {
        try
        {
            // Any parse failure is turned into null, so callers must null-check rather than catch.
            return JsonConvert.DeserializeObject<IpGeolocation>(json);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Deserialize JSON data to List of IpGeolocation objects
    /// </summary>
    /// <param name="json">JSON data</param>
    /// <returns>List of IpGeolocation objects</returns>
    public static List<IpGeolocation>? FromListJson(string json)
    {
        try
        {
            // Null is returned both for invalid JSON and for the literal JSON null.
            return JsonConvert.DeserializeObject<List<IpGeolocation>>(json);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Return string representation of IpGeolocation object
    /// </summary>
    /// <returns>string</returns>
    public override string ToString()
    {
        // Missing parts show as empty text between separators, e.g. "EU" + separator + "" + ...;
        // the codes, IP, postal and timezone are left out.
        return Continent + separator + Country + separator + Region + separator + City;
    }      
}
