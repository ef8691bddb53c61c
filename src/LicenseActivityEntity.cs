/*
 * Defines an Azure Table entity that stores a category, a name, detail text and a count, along
 * with the standard key, timestamp and ETag columns.
 */
#nullable enable
using Azure;
using Azure.Data.Tables;
using System;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseActivityEntity : ITableEntity
    {
        public string? PartitionKey { get; set; }

        /// <summary>
        /// Each new instance gets a fresh GUID row key unless one is assigned.
        /// </summary>
        public string? RowKey { get; set; } = Guid.NewGuid().ToString();

        public DateTimeOffset? Timestamp { get; set; }

        public ETag ETag { get; set; }

        public string? Category { get; set; }

        public string? Name { get; set; }

        public string? Detail { get; set; }

        public int Count { get; set; }
    }
}
