/*
 * Table storage entity that pairs a license key and a message with a validity window; IsValid
 * tests the current UTC time against DateFrom and DateTo.
 */
using Azure;
using Azure.Data.Tables;
using System;

namespace Iron.WebScraper.Extensions;

/// <summary>
///     A Entity to read/write about new Deployments into the TableStorage.
///     This is not for the webservice.
/// </summary>
internal class LicenseUserBuilding : ITableEntity, IJsonSerializable
{
    [Newtonsoft.Json.JsonProperty("LicenseKey")]
    public string LicenseKey { get; set; }

    [Newtonsoft.Json.JsonProperty("Message")]
    public string Message { get; set; }

    // columns
    [Newtonsoft.Json.JsonProperty("PartitionKey")]
    public string PartitionKey { get; set; } = "SubscriptionUsers";

    /// <summary>
    /// A fresh GUID for each instance gives each new entity its own row in the shared partition.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("RowKey")]
    public string RowKey { get; set; } = Guid.NewGuid().ToString();

    [Newtonsoft.Json.JsonProperty("Timestamp")]
    public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

    [Newtonsoft.Json.JsonProperty("ETag")]
    public ETag ETag { get; set; } = ETag.All;

    /// <summary>
    /// By default the window is open: DateFrom starts at an early UTC date and DateTo at
    /// DateTime.MaxValue.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("DateFrom")]
    public DateTime DateFrom { get; set; } = DateTime.SpecifyKind(new DateTime(1053, 1, 1), DateTimeKind.Utc);

    [Newtonsoft.Json.JsonProperty("DateTo")]
    public DateTime DateTo { get; set; } = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

    /// <summary>
    /// Both bounds are inclusive, and because DateTime comparison ignores Kind, the stored dates
    /// must already be UTC.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public bool IsValid => DateFrom <= DateTime.UtcNow && DateTo >= DateTime.UtcNow;
}
