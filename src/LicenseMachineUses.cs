using Azure;
using Azure.Data.Tables;
using System;

namespace Iron.WebScraper.Extensions;

/// <summary>
///     Used to log the amount of uses per license id.
/// </summary>
internal class LicenseMachineUses : ITableEntity
{
    // columns
    public string PartitionKey { get; set; }

    public string RowKey { get; set; }

    public DateTimeOffset? Timestamp { get; set; }

    public ETag ETag { get; set; }

    /// <summary>
    /// Counters are plain ints with no check that TotalUses equals SuccessfulUses plus FailedUses.
    /// </summary>
    public int TotalUses { get; set; }

    public int SuccessfulUses { get; set; }

    public int FailedUses { get; set; }
}
