using Azure;
using Azure.Data.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
///     A Entity to mark a specific usage of the library.
/// </summary>
internal abstract class LicenseApiRequest<T> : ITableEntity, IJsonSerializable where T : ITableEntity
{
    [Newtonsoft.Json.JsonProperty("ProductName")]
    public string ProductName { get; set; } = "";

    [Newtonsoft.Json.JsonProperty("ProductVersion")]
    public string ProductVersion { get; set; } = "";

    // columns
    [Newtonsoft.Json.JsonProperty(PropertyName = "PartitionKey")]
    public string PartitionKey { get; set; } = TableName;

    [Newtonsoft.Json.JsonProperty(PropertyName = "RowKey")]
    public string RowKey { get; set; } = Guid.NewGuid().ToString();

    [Newtonsoft.Json.JsonProperty(PropertyName = "Timestamp")]
    public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

    [Newtonsoft.Json.JsonProperty(PropertyName = "ETag")]
    public ETag ETag { get; set; } = ETag.All;

    [Newtonsoft.Json.JsonProperty(PropertyName = "LicenseKey")]
    public string LicenseKey { get; set; } = "";

    [Newtonsoft.Json.JsonIgnore]
    public static string TableName {
        get {
            // Only attributes declared on T itself are read, because inherit is false.
            var customAttributes = typeof(T).GetCustomAttributes(typeof(TableNameAttribute), false);
            // Without a TableNameAttribute the class name of T is the table name.
            return customAttributes.Length == 0
                ? typeof(T).Name
                : ((TableNameAttribute)customAttributes.First()).Name;
        }
    }

    /// <summary>
    ///     A new Instance of this JSON-Serializeable object.
    /// </summary>
    /// <param name="serialized"></param>
    public static T FromString(string serialized)
    {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(serialized);
    }

    /// <summary>
    ///     A list of instances of this JSON-Serializeable object.
    /// </summary>
    /// <param name="serialized"></param>
    public static List<T> FromManyString(string serialized)
    {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(serialized);
    }

    /// <summary>
    ///     A list of instances of this JSON-Serializeable object, read from either a single object or an array.
    /// </summary>
    /// <param name="serialized"></param>
    public static List<T> FromMixedString(string serialized)
    {
        // Tries an array first; a single JSON object throws here and falls through to the
        // single-object parse.
        try
        {
            return FromManyString(serialized);
        }
        catch
        {
            /* ignored */
        }

        try
        {
            var mixed = FromString(serialized);
            // A JSON "null" gives an empty list rather than null.
            return mixed != null ? new List<T>
            {
                mixed
            } : new List<T>();
        }
        catch
        {
            /* ignored */
        }

        // Null means the text was neither an array nor an object of T, so callers must check for
        // it.
        return null;
    }

    /// <summary>
    ///     A new Instance of this JSON-Serializeable object.
    ///     This  is the object as a string.
    /// </summary>
    public string ToSuperString(bool indent = false)
    {
        // Serializes the runtime type, so subclass properties such as MethodName are included.
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, indent ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None);
    }

    /// <summary>
    ///     A new Instance of this JSON-Serializeable object.
    ///     This  is a JSonArray of the given object T as a string.
    /// </summary>
    public static string ToManySuperString(List<T> lst, bool indent = false)
    {
        return Newtonsoft.Json.JsonConvert.SerializeObject(lst, indent ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None);
    }

    public override string ToString()
    {
        return ToSuperString(true);
    }
}
