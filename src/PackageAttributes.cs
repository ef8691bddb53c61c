using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Marks a licence class whose files are stored in binary form; read by License.IsValidLibraryPackage.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class ValidPackageClassAttribute : Attribute
    {
        public bool IsValidPackage { get; }

        public ValidPackageClassAttribute(bool isValidPackage) => IsValidPackage = isValidPackage;
    }

    /// <summary>
    /// Gives a licence class the library name its files are stored under; read by License.LibraryName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class PackageNameOverrideAttribute : Attribute
    {
        public string Name { get; }

        public PackageNameOverrideAttribute(string name) => Name = name;
    }
}
