using Azure.Data.Tables;

namespace Iron.WebScraper.Extensions;

/// <summary>
///     Holds the JSON-Data about the licensed Customer
/// </summary>
internal class LicenseUser : IJsonSerializable
{
    /// <summary>
    ///     The customers License Key.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("LicenseKey")]
    public string LicenseKey { get; set; }

    /// <summary>
    ///     Marks the JSON-Request as only a license Key Check.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("OnlyValidate")]
    public bool LicenseOnlyValidate { get; set; }

    /// <summary>
    ///     Adds additional information in the JSON-Response.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("GetSubStatus")]
    public bool LicenseGetSubStatus { get; set; }

    /// <summary>
    /// Takes the text before the first colon of the key, so "abc:xyz" gives "abc"; a key without a
    /// colon is returned whole and a null key gives an empty string.
    /// </summary>
    public string AccessToken => LicenseKey?.Split(':')[0] ?? "";

    /// <summary>
    ///     The Hardware-identifier.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("MachineId")]
    public string MachineId { get; set; }

    /// <summary>
    ///     The products name.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("ProjectId")]
    public string ProjectId { get; set; }

    /// <summary>
    ///     The location of the deployment.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("Location")]
    public string Location { get; set; }

    /// <summary>
    ///     A new Instance of this JSON-Serializeable object for the given license key on this machine.
    /// </summary>
    /// <param name="licenseKey"></param>
    /// <returns></returns>
    public static LicenseUser ACurrentDeployment<T>(string licenseKey)
    {
        // Location is left null, and the type argument T is not used.
        return new LicenseUser
        {
            LicenseKey = licenseKey,
            MachineId = IronWebScraper.GetGeneratedMachineId(),
            ProjectId = IronWebScraper.GetProductName(),
            Location = null as string
        };
    }

    /// <summary>
    ///     A new Instance of this JSON-Serializeable object, parsed from a request string.
    /// </summary>
    /// <param name="serialized"></param>
    /// <returns></returns>
    public static LicenseUser FromString(string serialized)
    {
        // Drops only the leading "{" written by toHttpRequestString; values are not URL-decoded,
        // so a value holding "&" or "=" is cut short.
        var tmp = serialized.TrimStart('{').Split('&');
        var res = new LicenseUser();
        foreach (var pair in tmp)
        {
            var temp = pair.Split('=');
            // A pair without "=" reads as an empty value rather than failing.
            var value = temp.Length < 2 ? "" : temp[1];
            switch (temp[0])
            {
                case "LicenseKey":
                    res.LicenseKey = value;
                    break;
                case "GetSubStatus":
                    // Any value other than the exact text "false" counts as true, including an
                    // empty one.
                    res.LicenseGetSubStatus = value != "false";
                    break;
                case "MachineId":
                    res.MachineId = value;
                    break;
                // The request string uses "ProductName" for ProjectId, matching
                // toHttpRequestString rather than the JSON name "ProjectId".
                case "ProductName":
                    res.ProjectId = value;
                    break;
                case "Location":
                    res.Location = value;
                    break;
            }
        }

        return res;
    }

    /// <summary>
    ///     This object as a request string.
    /// </summary>
    /// <returns></returns>
    public string toHttpRequestString()
    {
        // OnlyValidate and GetSubStatus are never written here, so a round trip through FromString
        // resets them to false; a null Location appears as "Location=".
        return "{" + $"LicenseKey={LicenseKey}&MachineId={MachineId}&ProductName={ProjectId}&Location={Location}";
    }

    public override string ToString()
    {
        // Uses the JSON property names, unlike the request string form.
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
    }
}
