using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Gives a table-row class its default partition key; read by TableEntityBase.DefaultPartitionKey.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class PartitionKeyAttribute : Attribute
    {
        public string PartitionKey { get; }

        public PartitionKeyAttribute(string partitionKey) => PartitionKey = partitionKey;
    }
}
