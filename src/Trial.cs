/*
 * Defines a trial license record stored as an Azure Table entity in the "Trial" partition. The
 * record is valid between DateFrom and DateTo, and the type also provides a static lookup that
 * maps an integer to a negative code.
 */
#nullable enable
using Azure;
using Azure.Data.Tables;
using Newtonsoft.Json;
using System;

namespace Iron.WebScraper.Extensions
{
    internal class Trial : ITableEntity, ILicenseModel
    {
        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }

        [JsonProperty("Message")]
        public string? Message { get; set; }

        [JsonProperty("PartitionKey")]
        public string PartitionKey { get; set; } = "Trial";


        [JsonProperty("RowKey")]
        public string RowKey { get; set; } = Guid.NewGuid().ToString();


        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;


        [JsonProperty("ETag")]
        public ETag ETag { get; set; } = ETag.All;


        [JsonProperty("DateFrom")]
        public DateTime DateFrom { get; set; } = DateTime.SpecifyKind(new DateTime(2023, 1, 1), DateTimeKind.Utc);


        [JsonProperty("DateTo")]
        public DateTime DateTo { get; set; } = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);


        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                if (DateFrom <= DateTime.UtcNow)
                {
                    return DateTo >= DateTime.UtcNow;
                }

                return false;
            }
        }

        internal static int GetCode(int value)
        {
            // The switch works on the input minus 76, so an input of 80 hits case 4 and returns
            // -18. Any value outside the listed offsets, including every input below 76, returns
            // -1.
            switch (value - 76)
            {
                case 4:
                    return -18;
                case 0:
                    return -11;
                case 15:
                    return -32;
                case 17:
                    return -4;
                case 11:
                    return -2;
                case 16:
                    return -1;
                case 6:
                    return -15;
                case 20:
                    return -10;
                case 18:
                    return -16;
                case 19:
                    return -13;
                case 14:
                    return -12;
                case 21:
                    return -24;
                case 22:
                    return -61;
                default:
                    return -1;
            }
        }
    }
}
