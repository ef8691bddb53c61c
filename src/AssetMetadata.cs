/*
 * Maps a JSON manifest whose "configurations" array describes installable assets, using
 * Newtonsoft.Json. Load reads and deserializes the file. Each entry carries a name, a version, a
 * supported flag and string arrays for install, runtime and verify.
 */
using System;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Class to correspond to the asset manifest file
    /// listing the available configurations.
    /// </summary>
    internal class AssetMetadata
    {
        /// <summary>
        /// Throws when the file is missing. JSON consisting of null yields a null result despite
        /// the non-nullable return type.
        /// </summary>
        internal static AssetMetadata Load(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                throw new Exception($"Unable to locate asset metadata file '{path}'");
            }
            var json = System.IO.File.ReadAllText(path);

            AssetMetadata? result = JsonConvert.DeserializeObject<AssetMetadata>(json);

            // ReSharper disable once PatternIsRedundant
            return result!;
        }

        [JsonProperty("configurations")]
        public Configurations[] Configurations { get; set; } = new Configurations[0];
    }

    internal class Configurations
    {
        [JsonProperty("name")]
        public string Name { get; set; } = null!;

        [JsonProperty("version")]
        public string Version { get; set; } = null!;

        [JsonProperty("install")]
        public string[] Install { get; set; } = new string[1];

        [JsonProperty("supported")]
        public bool Supported { get; set; } = false;

        [JsonProperty("runtime")]
        public string[] Runtime { get; set; } = new string[1];

        [JsonProperty("verify")]
        public string[] Verify { get; set; } = new string[1];
    }
}
