/*
 * Provides a generic base for license verification records that are both Azure Table entities and
 * JSON models, where T is the concrete record type. The table name, which is also the default
 * partition key, comes from a CustomLVResultTableEntity attribute on T or else from T's type name.
 * Static helpers convert JSON to T or List<T> and back, and ParseList accepts either an array or a
 * single object.
 */
#nullable enable
using Azure;
using Azure.Data.Tables;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal abstract class LicenseVerResultBase<T> : ITableEntity, ILicenseModel
    {
        [JsonIgnore]
        public static string TableName
        {
            get
            {
                // Looks up the attribute, including inherited ones, and uses the first match. For
                // example, a T named Foo with no attribute yields "Foo".
                object[] attributes = typeof(T).GetCustomAttributes(typeof(CustomLVResultTableEntity), true);
                if (attributes.Length == 0)
                {
                    return typeof(T).Name;
                }

                return ((CustomLVResultTableEntity)attributes.First()).TableName;
            }
        }

        [JsonProperty("ProductName")]
        public string? ProductName { get; set; } = "";


        [JsonProperty("ProductVersion")]
        public string? ProductVersion { get; set; } = "";


        [JsonProperty(PropertyName = "PartitionKey")]
        public string? PartitionKey { get; set; } = LicenseVerResultBase<T>.TableName;


        [JsonProperty(PropertyName = "RowKey")]
        public string? RowKey { get; set; } = Guid.NewGuid().ToString();


        [JsonProperty(PropertyName = "Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;


        [JsonProperty(PropertyName = "ETag")]
        public ETag ETag { get; set; } = ETag.All;


        [JsonProperty(PropertyName = "LicenseKey")]
        public string? LicenseKey { get; set; } = "";


        protected LicenseVerResultBase()
        {
        }

        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T>? ListFromJson(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// First tries the JSON as an array and returns that result, even a null one. If that
        /// throws, it tries a single object, wrapping it in a one-item list or returning an empty
        /// list when it deserializes to null. If both attempts throw, it returns null.
        /// </summary>
        public static List<T>? ParseList(string json)
        {
            List<T> result;
            try
            {
                return ListFromJson(json);
            }
            catch
            {
            }

            try
            {
                T val = FromJson(json);
                if (val != null)
                {
                    List<T> list = new List<T>();
                    list.Add(val);
                    result = list;
                }
                else
                {
                    result = new List<T>();
                }

                return result;
            }
            catch
            {
            }

            return null;
        }

        public string ToJson(bool indented = false)
        {
            return JsonConvert.SerializeObject(this, indented ? Formatting.Indented : Formatting.None);
        }

        public static string ListToJson(List<T> items, bool indented = false)
        {
            return JsonConvert.SerializeObject(items, indented ? Formatting.Indented : Formatting.None);
        }

        public override string ToString()
        {
            return ToJson(false);
        }
    }
}
