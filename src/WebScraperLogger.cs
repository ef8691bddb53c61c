#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Azure;
using Azure.Data.Tables;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Represents and interacts with table rows within the License Database table.
    /// <see href="https://learn.microsoft.com/en-us/rest/api/storageservices/Understanding-the-Table-Service-Data-Model" />
    /// </summary>
    internal class LicenseRecord : ITableEntity, IEntity
    {
        /// <summary>
        /// Defaults to the UTC creation date as month, day, year, so records created the same day
        /// share a partition. Because the year comes last, partition keys do not sort
        /// chronologically across months or years.
        /// </summary>
        [JsonProperty("PartitionKey")]
        public string PartitionKey { get; set; } = NewPartitionKey();
        [JsonProperty("RowKey")]
        public string RowKey { get; set; } = NewRowKey();
        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;
        /// <summary>
        /// ETag.All makes an update with this record unconditional, overwriting whatever the stored
        /// row holds.
        /// </summary>
        [JsonProperty("ETag")]
        public ETag ETag { get; set; } = ETag.All;
        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }

        /// <summary>
        /// Null means no value was read for this limit; the code here does not treat null as zero.
        /// </summary>
        [JsonProperty(PropertyName = "DevLimit")]
        public int? DevLimit { get; set; }

        [JsonProperty(PropertyName = "LocationLimit")]
        public int? LocationLimit { get; set; }

        [JsonProperty(PropertyName = "ProjectLimit")]
        public int? ProjectLimit { get; set; }

        /// <summary>
        /// Purchase URL for when a license limit is reached.
        /// If this value exists in the database and is not empty, it will be shown to the user when a license limit is reached.
        /// </summary>
        [JsonProperty(PropertyName = "UpgradeURL")]
        public string UpgradeUrl { get; set; } = "";

        /// <summary>
        /// When the product email was sent out.
        /// </summary>
        [JsonProperty(PropertyName = "EmailSentAt")]
        public DateTimeOffset? EmailSentAt { get; set; }

        /// <summary>
        /// If the license key was whitelisted.
        /// </summary>
        [JsonProperty(PropertyName = "Whitelist")]
        public bool Whitelist { get; set; }

        /// <summary>
        /// Why were they whitelisted
        /// </summary>
        [JsonProperty(PropertyName = "WhitelistReason")]
        public string? WhitelistReason { get; set; }

        /// <summary>
        /// Stored as the enum name rather than its number, so renaming a LicenseStatus member
        /// breaks reading existing JSON.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName = "Status")]
        public LicenseStatus? Status { get; set; } = LicenseStatus.Active;

        /// <summary>
        /// Null means no block date has been recorded.
        /// </summary>
        [JsonProperty(PropertyName = "BlockDate")]
        public System.Nullable<DateTimeOffset> BlockDate { get; set; }

        /// <summary>
        /// Returns a default DateTime LicenseDatabaseSchema PartitionKey, this defaults to present date "MMddyyyy".
        /// </summary>
        private static string NewPartitionKey() => DateTime.UtcNow.ToString("MMddyyyy");
        /// <summary>
        /// Returns a default LicenseDatabaseSchema RowKey, this defaults to a new GUID.
        /// </summary>
        private static string NewRowKey() => Guid.NewGuid().ToString();

        /// <summary>
        /// Returns a list of LicenseDatabaseSchema object if possible using a JSON string.
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<LicenseRecord>? ParseRecords(string json)
        {
            // Expects a JSON array; a single object or malformed text throws from the
            // deserializer, and the JSON literal null returns null.
            return JsonConvert.DeserializeObject<List<LicenseRecord>>(json);
        }
    }

    /// <summary>
    /// Unlike LicenseRecord and ProductEntity, this row leaves PartitionKey null and ETag at its
    /// default, so callers must set the partition before writing it to the table.
    /// </summary>
    internal class PropertyBagEntity : EntityBase, ITableEntity
    {

        public string? LicenseKey { get; set; }

        /// <summary>
        /// The partition key is unique identifier for the partition within a given table.
        /// </summary>
        public string? PartitionKey { get; set; }

        /// <summary>
        /// The row key is a unique identifier for an entity within a given partition.
        /// </summary>
        public string? RowKey { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// The Timestamp property is a DateTime value that is maintained on the server side to record the time an entity was last modified.
        /// </summary>
        public DateTimeOffset? Timestamp { get; set; }

        /// <summary>
        /// The ETag property is an opaque value that is maintained by the server. It is set by the server on insert or on update,
        /// and is used to verify that an entity is unchanged during an update operation.
        /// Set to ETag.All to perform an unconditional update to the entity.
        /// </summary>
        public ETag ETag { get; set; }

        public string? ProductName { get; set; }

        public string? ProductVersion { get; set; }

        public int Rank { get; set; }

        /// <summary>
        /// Dynamic values keyed by name; the table client does not store a nested dictionary as a
        /// single column, so these values need their own handling when written.
        /// </summary>
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();

    }

    /// <summary>
    /// T is the concrete row type; FromJson and ProductKey depend on T, so a subclass should pass
    /// itself as T.
    /// </summary>
    internal abstract class ProductEntity<T> : ITableEntity, IEntity
    {
        /// <summary>
        /// Returns a default ***ProductTelemetry PartitionKey, this defaults to the custom Table attribute string on the data model if it exists.
        /// </summary>
        [JsonIgnore]
        public static string ProductKey => (typeof(T).GetCustomAttributes(typeof(ProductAttribute), true).Length == 0) ? typeof(T).Name : ((ProductAttribute)typeof(T).GetCustomAttributes(typeof(ProductAttribute), true).First()).Name;

        /// <summary>
        /// The name of the product this entity belongs to.
        /// </summary>
        [JsonProperty(PropertyName = "ProductName")]
        public string? ProductName { get; set; } = "";

        /// <summary>
        /// The version of the product this entity belongs to.
        /// </summary>
        [JsonProperty(PropertyName = "ProductVersion")]
        public string? ProductVersion { get; set; } = "";

        /// <summary>
        /// The PartitionKey property stores a string value that identifies the partition that an entity belongs to.
        /// </summary>
        [JsonProperty(PropertyName = "PartitionKey")]
        public string? PartitionKey { get; set; } = ProductKey;

        /// <summary>
        /// The row key is a unique identifier for an entity within a given partition.
        /// </summary>
        [JsonProperty(PropertyName = "RowKey")]
        public string? RowKey { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// The Timestamp property is a DateTime value that is maintained on the server side to record the time an entity was last modified.
        /// </summary>
        [JsonProperty(PropertyName = "Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

        /// <summary>
        /// The ETag property is an opaque value that is maintained by the server. It is set by the server on insert or on update,
        /// and is used to verify that an entity is unchanged during an update operation.
        /// Set to ETag.All to perform an unconditional update to the entity.
        /// </summary>
        [JsonProperty(PropertyName = "ETag")]
        public ETag ETag { get; set; } = ETag.All;


        /// <summary>
        /// Defaults to an empty string rather than null, unlike the LicenseKey on the other rows.
        /// </summary>
        [JsonProperty(PropertyName = "LicenseKey")]
        public string? LicenseKey { get; set; } = "";

        /// <summary>
        /// Returns a strongly typed instance created from a JSON object string
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T FromJson(string json) => JsonConvert.DeserializeObject<T>(json);

        /// <summary>
        /// Returns a strongly typed instance created from a JSON object string
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<T>? FromJsonList(string json) => JsonConvert.DeserializeObject<List<T>>(json);

        /// <summary>
        /// Returns a list of strongly typed objects if possible
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<T>? SafeFromJsonList(string json)
        {
            // Tries the document as a JSON array first, then as a single object wrapped in a
            // one-item list. Any parse error in both attempts yields null, so null means
            // "unreadable input", while an empty list means the single-object parse gave null.
            try
            {
                return FromJsonList(json);
            } catch { /* Skip Asset */ }

            try
            {
                T call = FromJson(json);
                // Deserializing a JSON null literal returns the default value, so a null result
                // becomes an empty list rather than a list holding a null entry.
                return call != null ? new List<T>() { call } : new List<T>();
            } catch { /* Skip Asset */ }

            // Reached only when both parses threw; exceptions are swallowed, so callers must check
            // for null rather than catch.
            return null;
        }

        /// <summary>
        /// Returns a JSON representation of this object, indent the output for readability if desired.
        /// </summary>
        /// <param name="indent"></param>
        /// <returns></returns>
        public string ToJson(bool indent = false) => JsonConvert.SerializeObject(this, indent == true ? Formatting.Indented : Formatting.None);

        /// <summary>
        /// Returns a JSON representation of this object, indent the output for readability if desired.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="indent"></param>
        /// <returns></returns>
        public static string ListToJson(List<T> list, bool indent = false) => JsonConvert.SerializeObject(list, indent == true ? Formatting.Indented : Formatting.None);

        /// <summary>
        /// Converts this object into a prettified JSON string.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => this.ToJson(true);

    }
}
