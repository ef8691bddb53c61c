using Azure;
using Azure.Data.Tables;
using System;

namespace Iron.WebScraper.Extensions;

/// <summary>
///     Used to log devices with a valid license id.
/// </summary>
internal class LicenseMachine : ITableEntity
{
    public string LicenseKey { get; set; }

    public string MachineId { get; set; }

    public string ProductName { get; set; }

    public int UseCount { get; set; }

    // columns
    public string PartitionKey { get; set; }

    /// <summary>
    /// Defaults to a fresh GUID, so lookups by an existing row need RowKey set explicitly.
    /// </summary>
    public string RowKey { get; set; } = Guid.NewGuid().ToString();

    public DateTimeOffset? Timestamp { get; set; }

    /// <summary>
    /// Left at its default value unless read back from the table.
    /// </summary>
    public ETag ETag { get; set; }
}
