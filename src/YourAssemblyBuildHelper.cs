/*
 * Supplies build details through the AssemblyBuildInfo members for the assembly that holds the
 * WebScraper type.
 */
using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
    internal class YourAssemblyBuildHelper : AssemblyBuildInfo
    {
        public Assembly YourAssembly { get { return typeof(IronWebScraper.WebScraper).Assembly; } }
        /// <summary>
        /// Creates a new license helper on every read; the string properties below return fixed
        /// literals.
        /// </summary>
        public DateTime YourBuildTime { get { return new IronWebScraper.Licensing.IronWebScraperLicenseHelper().GetBuildTime(); } }
        public string TheBuildTime { get { return @"***"; } }
        public string TheBuildOs { get { return @"***"; } }
        public string TheBuildEnvironmentMachine { get { return @"***"; } }
        public string TheBuildEnvironmentUser { get { return @"***"; } }
        public string TheRepoPath { get { return @"***"; } }
    }
}
