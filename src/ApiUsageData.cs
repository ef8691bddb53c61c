using Iron.WebScraper.Logger;
using System.Reflection;

namespace Iron.WebScraper.Extensions;

/// <summary>
///     A Entity to mark a specific usage of the library.
///     To get Usage-Metrics.
/// </summary>
[TableName(nameof(ApiUsageData))]
internal class ApiUsageData : LicenseApiRequest<ApiUsageData>
{
    /// <summary>
    ///     The called component (class name).
    /// </summary>
    [Newtonsoft.Json.JsonProperty(PropertyName = "MethodName")]
    public string MethodName { get; set; } = "";

    /// <summary>
    /// Stored under the JSON name "Count", defaulting to one call per entity.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(PropertyName = "Count")]
    public int Type { get; set; } = 1;

    public ApiUsageData()
    {
    }

    public ApiUsageData(string licenseKey, string methodName, IronLoggerProduct productDetails)
    {
        // Partitions rows by UTC day, for example "20240131", replacing the table-name default.
        PartitionKey = System.DateTime.UtcNow.ToString("yyyyMMdd");

        LicenseKey = licenseKey;
        MethodName = methodName;
        ProductName = productDetails?.ProductName ?? "";
        // Reads the version from the assembly's full name; a missing name or version gives an
        // empty string.
        ProductVersion = productDetails != null ? new AssemblyName(productDetails.Assembly.FullName ?? "").Version?.ToString() ?? "" : "";
    }
}
