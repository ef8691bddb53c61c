/*
 * Class-only attribute that carries one name string, fixed when it is applied.
 */
using System;
namespace Iron.WebScraper.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    internal class ContentNameAttribute : Attribute
    {
        private readonly string name;
        public string Name => name;
        /// <summary>
        /// The argument is stored without checks, so a null name stays null.
        /// </summary>
        public ContentNameAttribute(string name) => this.name = name;
    }
}
