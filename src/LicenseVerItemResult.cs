/*
 * Defines an Azure Table entity with three integer counters and a static helper that maps an
 * integer to a negative code.
 */
#nullable enable
using Azure.Data.Tables;
using Azure;
using System;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseVerItemResult : ITableEntity
    {
        public string? PartitionKey { get; set; }

        public string? RowKey { get; set; }

        public DateTimeOffset? Timestamp { get; set; }

        public ETag ETag { get; set; }

        public int CountA { get; set; }

        public int CountB { get; set; }

        public int CountC { get; set; }

        /// <summary>
        /// Returns a fixed negative code for two specific inputs and -1 for any other value.
        /// </summary>
        internal static int GetCode(int value)
        {
            if (value == 109)
            {
                return -25;
            }

            if (value == 124)
            {
                return -17;
            }

            return -1;
        }
    }
}
