/*
 * Defines row types for Azure table storage: a cleanup tally, a usage record, and a generic base.
 * The base fills default key, row id, timestamp and ETag values and converts rows to and from JSON
 * with Newtonsoft.Json. It takes its partition key from a PartitionKeyAttribute on the concrete
 * type T when one is present, and otherwise from T's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal class CleanupResultEntity : Azure.Data.Tables.ITableEntity
    {
        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTimeOffset? Timestamp { get; set; }
        public Azure.ETag ETag { get; set; }
        public int Removed { get; set; }
        public int NotModified { get; set; }
        public int Failed { get; set; }
    }
    
    internal class UsageEntity : ILicenseData, Azure.Data.Tables.ITableEntity
    {
        public string PartitionKey { get; set; }
        /// <summary>
        /// Each new instance gets a fresh GUID row key, while PartitionKey stays null until it is
        /// set.
        /// </summary>
        public string RowKey { get; set; } = Guid.NewGuid().ToString();
        public DateTimeOffset? Timestamp { get; set; }
        public Azure.ETag ETag { get; set; }

        public string LicenseKey { get; set; }
        public string ProductName { get; set; }
        public string Action { get; set; }
        public int Count { get; set; }
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
    }

    internal abstract class TableEntityBase<T> : Azure.Data.Tables.ITableEntity, ILicenseData
    {
        [Newtonsoft.Json.JsonIgnore]
        public static string DefaultPartitionKey
        { get { 
            // Only attributes declared on T itself are read, not inherited ones; for a T without
            // the attribute, the partition key is T's name.
            var customAttributes = typeof(T).GetCustomAttributes(typeof(PartitionKeyAttribute), false);
            return customAttributes.Length == 0
            ? typeof(T).Name
            : customAttributes.First<object>() is PartitionKeyAttribute extendedPartitionKey
            ? extendedPartitionKey.PartitionKey : typeof(T).Name;
        }}

        [Newtonsoft.Json.JsonProperty(nameof(ProductName))]
        public string ProductName { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("ProductVersion")]
        public string ProductVersion { get; set; } = "";

        [Newtonsoft.Json.JsonProperty(nameof(PartitionKey))]
        public string PartitionKey { get; set; } = DefaultPartitionKey;

        [Newtonsoft.Json.JsonProperty(nameof(RowKey))]
        public string RowKey { get; set; } = Guid.NewGuid().ToString();

        [Newtonsoft.Json.JsonProperty(nameof(Timestamp))]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

        [Newtonsoft.Json.JsonProperty(nameof(ETag))]
        public Azure.ETag ETag { get; set; } = Azure.ETag.All;

        [Newtonsoft.Json.JsonProperty(nameof(LicenseKey))]
        public string LicenseKey { get; set; } = "";

        public static T FromString(string s)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(s);
        }

        public static List<T> FromStringMulti(string s)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(s);
        }
        
        /// <summary>
        /// A JSON array is tried first, then a single object wrapped in a one-item list. If the
        /// array parse throws and the single parse yields null, an empty list is returned; if both
        /// throw, the result is null, so callers must check for it.
        /// </summary>
        public static List<T> FromStringAny(string s)
        {
            try { return FromStringMulti(s); } catch {}
            try {
                var single = FromString(s);
                if(single != null)
                {
                    var list = new List<T>();
                    list.Add(single);
                    return list;
                } else {
                    return new List<T>();
                }
            }
            catch {}

            return null;
        }
        
        public string ToString(bool formmated = false)
        {
            // The runtime type of this object is serialized, so properties declared by the
            // subclass are included.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, formmated ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None);
        }

        public static string ToString(List<T> instance, bool formmated = false)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(instance, formmated ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// This uses indented output, unlike ToString(false).
        /// </summary>
        public override string ToString()
        {
            return ToString(true);
        }

        /// <summary>
        /// Construction runs the property initializers, so each new row gets a new GUID, the
        /// current UTC time and the default partition key.
        /// </summary>
        protected TableEntityBase()
        {
        }
    }
}
