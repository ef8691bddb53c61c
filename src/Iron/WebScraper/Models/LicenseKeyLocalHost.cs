using Newtonsoft.Json;

namespace Iron.WebScraper.Models;

/// <summary>
///     A model for a key file used on localhost.
/// </summary>
internal class LicenseKeyLocalHost : LicenseKeyBase
{
    /// <summary>
    /// Starts as an empty string so ProjectId is never null unless null is assigned explicitly.
    /// </summary>
    private string _projectId = "";

    /// <summary>
    ///     The Machine ID of the licensee
    /// </summary>
    [JsonProperty("MachineId")]
    public string MachineId { get; set; }

    /// <summary>
    ///     The License Key of the licensee
    /// </summary>
    [JsonProperty("LicenseKey")]
    public string LicenseKey { get; set; }

    /// <summary>
    ///     The project ID that the licensee is using
    /// </summary>
    [JsonProperty("ProjectId")]
    public string ProjectId
    {
        get => _projectId;
        set => _projectId = value;
    }

    /// <summary>
    ///     Overrides the ToString function and converts this object to JSON
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Compact single-line JSON, unlike the indented form in LicenseKeyDetails.
        return JsonConvert.SerializeObject(this);
    }
}
