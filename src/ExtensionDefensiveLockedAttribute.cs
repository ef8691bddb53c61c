using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Marks a registry class whose files are stored in secured form; read by ExtensionRegistry.IsExtensionDefensiveLocked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class ExtensionDefensiveLockedAttribute : Attribute
    {
        public bool IsEnabled { get; }

        public ExtensionDefensiveLockedAttribute(bool isEnabled) => IsEnabled = isEnabled;
    }
}
