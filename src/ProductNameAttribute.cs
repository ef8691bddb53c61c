using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Gives a registry class the product name its files are stored under; read by ExtensionRegistry.ProductName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class ProductNameAttribute : Attribute
    {
        public string ProductID { get; }

        public ProductNameAttribute(string productID) => ProductID = productID;
    }
}
