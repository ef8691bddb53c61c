using System;
using System.IO;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal class ConfigurationPicker
    {

        /// <summary>
        /// Filters a configuration list into a single
        /// compatible with the current operating system
        /// </summary>
        /// <param name="path">Path to the installation manifest file</param>
        /// <param name="assetFolder">Describes the asset name and runtime to pick from config</param>
        /// <returns>The applicable configuration of the manifest</returns>
        public Configurations Pick(string path, AssetFolder assetFolder)
        {
            if (!File.Exists(path))
            {
                throw new ManifestNotFoundException($"Unable to locate installed file '{path}'");
            }

            // load the entire file
            var assetMetadata = AssetMetadata.Load(path);

            // filter to find the right configuration
            Configurations? selected = null;

            string assetName = assetFolder.Name;
            // get runtime os identifier
            string runtimeOSIdentifier = assetFolder.Runtime.ToString().ToLower().Trim();
            IronSoftware.Logger.Log($"Selecting version from manifest.json for {assetName} with RuntimeIdentifier {runtimeOSIdentifier}", ConsoleColor.DarkYellow);

            if (!string.IsNullOrWhiteSpace(assetName))
            {
                // Name comparison ignores case and surrounding whitespace; a null Name never
                // matches.
                var filtered = assetMetadata.Configurations.Where(x => x.Name?.ToLower().Trim() == assetName.ToLower().Trim()).ToList();
                selected = filtered.FirstOrDefault(x => x.Version?.ToLower().Trim() == runtimeOSIdentifier) ?? filtered.FirstOrDefault();
            }

            // if we didn't find a configuration let us use the first generic one
            selected ??= assetMetadata.Configurations.FirstOrDefault(it => it.Name?.ToLower().Trim() == "ironpython3717");

            // return the result
            // ReSharper disable once ConstantConditionalAccessQualifier
            // ReSharper disable once PatternIsRedundant
            return selected!;
        }
    }
}
