#nullable enable
namespace Iron.WebScraper.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using IronSoftware;
    using Newtonsoft.Json;

    /// <summary>
    /// License
    /// </summary>
    internal abstract class License<T> where T : License<T>
    {
        /// <summary>
        /// File extension license files
        /// </summary>
        public static readonly string LicenseExt = ".licensefile";

        /// <summary>
        /// File extension checksum files
        /// </summary>
        public static readonly string ChecksumExt = ".checksumfile";

        /// <summary>
        /// File extension plat agnostic license files.
        /// </summary>
        public static readonly string PAExt = ".plicensefile";

        /// <summary>
        /// True if the license is valid. False otherwise.
        /// </summary>
        [JsonIgnore]
        public abstract bool IsValid { get; }

        /// <summary>
        /// Computes the checksum stored with the license.
        /// </summary>
        /// <returns>The checksum of the license</returns>
        public abstract string ComputeChecksum();

        /// <summary>
        /// License key
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }

        /// <summary>
        /// Package name
        /// </summary>
        [JsonProperty("ProductName")]
        public string? ProductName { get; set; }

        /// <summary>
        /// Expiration date
        /// </summary>
        [JsonProperty("ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Last date we checked
        /// </summary>
        [JsonProperty("LastCheck")]
        public DateTime? LastCheck { get; set; }

        /// <summary>
        /// Hash code of the license file
        /// </summary>
        [JsonProperty("Checksum")]
        public string? Checksum { get; set; }

        /// <summary>
        /// Location the license was loaded from
        /// </summary>
        [JsonIgnore]
        public string? LicenseFileOrigin { get; private set; }

        /// <summary>
        /// Version of the package the license is for.
        /// </summary>
        [JsonIgnore]
        public virtual string PackageVersion { get; set; } = "";

        /// <summary>
        /// True if the license files of this package are stored in binary form. False otherwise.
        /// </summary>
        [JsonIgnore]
        public static bool IsValidLibraryPackage
        {
            get
            {
                // Inherited attributes count, so an attribute on a base class of T also applies;
                // only the first match is read.
                var att = typeof(T).GetCustomAttributes(typeof(ValidPackageClassAttribute), true);

                if (att.Length > 0)
                {
                    //The type has this attribute.
                    return ((ValidPackageClassAttribute)att.First()).IsValidPackage;
                }
                // Without the attribute, licenses are stored and read as plain JSON text.
                return false;
            }
        }

        /// <summary>
        /// Convienence property.
        /// </summary>
        [JsonIgnore]
        public static string LibraryName
        {
            get
            {
                var att = typeof(T).GetCustomAttributes(typeof(PackageNameOverrideAttribute), true);

                if (att.Length == 0)
                {
                    // Every occurrence of "License" is removed, e.g. a type named
                    // WebScraperLicense gives WebScraper.
                    return typeof(T).Name.Replace("License", "");
                }
                // The override attribute, when present, replaces the type name entirely.
                return ((PackageNameOverrideAttribute)att.First()).Name;

            }
        }

        /// <summary>
        /// Determines if the license file is expired
        /// </summary>
        [JsonIgnore]
        public bool IsExpired
        {
            get
            {
                var alt = ExpirationDate;
                var now = DateTime.UtcNow;
                if (null == alt)
                    return false;

                // A null ExpirationDate means the license never expires.
                return alt < now;
            }
        }

        /// <summary>
        /// True if the license is dirty. False otherwise.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsDirty
        {
            get
            {
                var last = LastCheck;
                // Stale means the last check is more than seven days old: at day 10, a LastCheck
                // on day 2 is dirty and one on day 4 is not.
                var staleBefore = DateTime.UtcNow.AddDays(-7);

                // A license that was never checked counts as not dirty.
                if (null == last)
                    return false;

                return last < staleBefore;
            }
        }

        /// <summary>
        /// Searches the default directory and loads all the licenses found there into a list.
        /// </summary>
        /// <returns></returns>
        public static List<T> LoadAllLicensesInDefaultLocation()
        {
            Logger.Log($"IronNuget.License.LoadAllLicensesInDefaultLocation :: {LibraryName}\n", ConsoleColor.DarkYellow);

            var path = GetDirectory();

            if (!Directory.Exists(path))
            {
                Logger.Log($"IronWorker.License.LoadAllLicensesInDefaultLocation :: {path} does not exists. No licenses to load.", ConsoleColor.DarkYellow);
                // A missing directory gives an empty list, never null.
                return new List<T>();
            }
            var licensesList = new List<T>();

            // This suffix is the same interpolation BuildFileName ends with, so files written by
            // Save are the ones matched here; change both together or cached licenses stop being
            // found.
            var licenses = Directory.GetFiles(path).Where(file => file.EndsWith($"{LibraryName}.{LicenseExt}")).ToList();
            foreach (var file in licenses)
            {
                var lic = LoadLicenseDirect(file);
                // Files that fail to load, are expired or report IsValid false are skipped, so the
                // logged count of returned licenses can be lower than the file count.
                if (lic != null && lic.IsValid)
                {
                    licensesList.Add(lic);
                }
            }
            Logger.Log($"IronWorker.License.LoadAllLicensesInDefaultLocation :: Returning {licensesList.Count} valid {LibraryName} licenses from {licenses.Count} in the directory.", ConsoleColor.DarkYellow);
            return licensesList;
        }
        /// <summary>
        /// Retrieves and loads the ironlicense key from the list of available licenses.
        /// </summary>
        /// <param name="key">IRON Developer license key</param>
        /// <param name="packName">Product the license is for</param>
        /// <returns>The license found from list of locations.</returns>
        public static T? LoadLicenseKey(string key, string packName = "")
        {
            Logger.Log($"IronWorker.License.LoadLicenseKey :: Loading license for {LibraryName}\n", ConsoleColor.DarkYellow);

            var path = GetFilename(key, packName);

            var c = LoadLicenseDirect(path);

            // A missing, unreadable or expired file all end here as null.
            if (null == c)
            {
                return default;
            }

            // Loading succeeds only when the license also reports itself valid.
            if (!c.IsValid)
            {
                Logger.Log($"IronWorker.License.LoadLicenseKey :: Invalid license. License isn't trusted for {LibraryName}.", ConsoleColor.DarkYellow);
                return default;
            }

            Logger.Log($"IronWorker.License.LoadLicenseKey :: Loaded license for {LibraryName}.", ConsoleColor.DarkYellow);
            return c;
        }
        /// <summary>
        /// Loads a license from an arbitrary file path.
        /// </summary>
        /// <param name="path">Full path of the file.</param>
        /// <returns>An instance of the license for that file if found. Null otherwise</returns>
        public static T? LoadLicenseDirect(string path)
        {
            if (!File.Exists(path))
            {
                Logger.Log($"IronWorker.License.LoadLicenseDirect[{LibraryName}] :: No license file found.", ConsoleColor.DarkYellow);
                return default;
            }

            // Any read failure yields null here, which FromString turns into a null result rather
            // than an exception.
            var serialized = IsValidLibraryPackage ? ReadFromBinaryFile(path) : ReadFromJsonFile(path);
            var result = FromString(serialized);

            if (result == null)
            {
                return default;
            }

            // An expired license is returned as null, and LicenseFileOrigin is set only on a
            // license that passed the expiry check.
            if (result.IsExpired)
            {
                Logger.Log($"IronWorker.License.LoadLicenseDirect[{LibraryName}] :: Expired license.", ConsoleColor.DarkYellow);
                return default;
            }

            result.LicenseFileOrigin = path;
            return result;
        }

        /// <summary>
        /// Saves the license to its default location.
        /// </summary>
        public void Save()
        {
            Logger.Log($"IronWorker.License.Save[{LibraryName}]\n", ConsoleColor.DarkYellow);
            // A product name is required because it forms part of the file name.
            if (string.IsNullOrEmpty(ProductName))
            {
                Logger.Log($"IronWorker.License.Save[{LibraryName}] :: Can't save a license without a product name.", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"IronWorker.License.Save[{LibraryName}] :: Can't save a license without a product name.");
            }

            // ProductName fills the key slot and PackageVersion the prefix slot of the file name,
            // so LoadLicenseKey or RemoveLicense find this file only when given that same pair.
            var path = GetFilename(ProductName, PackageVersion);
            Save(path);
        }

        /// <summary>
        /// Saves the license to a file.
        /// </summary>
        /// <param name="path">Full file name with path</param>
        public void Save(string path)
        {
            Logger.Log($"IronWorker.License.Save[{LibraryName}] :: Saving license\n", ConsoleColor.DarkYellow);
            // Checked again because this overload can be called directly with any path.
            if (string.IsNullOrEmpty(ProductName))
            {
                Logger.Log("IronWorker.License.Save :: Can't save a license without a product name.", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"IronWorker.License.Save[{LibraryName}] :: Can't save a license without a product name.");
            }

            // LastCheck and Checksum are set before ComputeChecksum and ToJson, so the checksum
            // sees the new LastCheck and both values are written to the file.
            LastCheck = DateTime.UtcNow;
            Checksum = ComputeChecksum();
            var data = ToJson();

            // The format depends only on the type's attribute, so reading with LoadLicenseDirect
            // uses the same branch as long as the attribute is unchanged.
            if (IsValidLibraryPackage)
            {
                WriteToBinaryFile(data, path);
            }
            else
            {
                WriteToJsonFile(data, path);
            }

            LicenseFileOrigin = path;
        }

        /// <summary>
        /// Sets a lot of internal variables for your license instance.
        /// </summary>
        /// <param name="data">The serialized license data.</param>
        /// <returns>An instance of the license for that file if found. Null otherwise</returns>
        public static T? FromString(string? data)
        {
            Logger.Log($"IronWorker.License.FromString[{LibraryName}]\n", ConsoleColor.DarkYellow);
            if (null == data)
            {
                Logger.Log($"IronWorker.License.FromString[{LibraryName}] :: No data\n", ConsoleColor.DarkYellow);
                return default;
            }

            try
            {
                // Parse errors are logged and give null; the JSON text "null" also gives null
                // without an exception.
                return JsonConvert.DeserializeObject<T>(data);
            }
            catch (Exception exp)
            {
                Logger.Log($"IronWorker.License.FromString[{LibraryName}] :: Exception{exp.Message}\n", ConsoleColor.DarkYellow);
            }

            return default;
        }

        /// <summary>
        /// Serialize object to JSON
        /// </summary>
        /// <returns>Serialized to JSON License object</returns>
        public string ToJson()
        {
            Logger.Log($"IronWorker.License.ToJson[{LibraryName}]\n", ConsoleColor.DarkYellow);
            // Properties marked JsonIgnore, including LicenseFileOrigin, PackageVersion and
            // IsValid, are not written.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        /// <summary>
        /// Call to remove all cached licenses.
        /// </summary>
        public static void RemoveAllLicenses()
        {
            Logger.Log($"IronWorker.License.RemoveAllLicenses\n", ConsoleColor.DarkYellow);
            var path = GetDirectory();

            if (!Directory.Exists(path))
            {
                Logger.Log($"IronWorker.License.RemoveAllLicenses :: Can't remove non-existing folder {path}\n", ConsoleColor.DarkYellow);
                return;
            }
            // Every file in the cache directory is deleted, whatever its product or extension.
            var licenses = Directory.GetFiles(path);

            for (var iter = 0; iter < licenses.Length; iter++)
            {
                var file = licenses[iter];

                // A failed delete is logged and the loop continues with the next file.
                try
                {
                    File.Delete(file);
                    Logger.Log($"IronWorker.License.RemoveAllLicenses :: Removed license location {file}\n", ConsoleColor.DarkYellow);
                }
                catch (Exception e)
                {
                    Logger.Log($"IronWorker.License.RemoveAllLicenses :: Error removing file at {file}: {e.Message}\n", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Removes all the licenses for the current <see cref="Type"/> of license.
        /// </summary>
        public static void RemoveAllLicensesOfThisType()
        {
            Logger.Log($"IronWorker.License.RemoveAllLicenses[{LibraryName}]\n", ConsoleColor.DarkYellow);
            var path = GetDirectory();
            if (!Directory.Exists(path))
            {
                Logger.Log($"IronWorker.License.RemoveAllLicenses[{LibraryName}] :: Can't remove non-existing folder {path}\n", ConsoleColor.DarkYellow);
                return;
            }
            var licenses = Directory.GetFiles(path);

            for (var iter = 0; iter < licenses.Length; iter++)
            {
                var file = licenses[iter];

                try
                {
                    // Skips entries that no longer exist by the time they are reached.
                    if (!File.Exists(file))
                        continue;

                    // Only files ending with this product's name and extension are deleted.
                    if (file.EndsWith($"{LibraryName}.{LicenseExt}"))
                    {
                        File.Delete(file);
                        Logger.Log($"IronWorker.License.RemoveAllLicenses :: Removed license location {file}", ConsoleColor.DarkYellow);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log($"IronWorker.License.RemoveAllLicenses :: Error removing file at {file}: {e.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Removes a license file from a given location.
        /// </summary>
        /// <param name="key">The license key.</param>
        /// <param name="packageName">Prefix of the license file name.</param>
        public static void RemoveLicense(string? key, string packageName = "")
        {
            Logger.Log($"IronWorker.License.RemoveLicense[{LibraryName}]\n", ConsoleColor.DarkYellow);
            // A null or empty key returns without deleting anything.
            if (string.IsNullOrEmpty(key))
            {
                Logger.Log($"IronWorker.License.RemoveLicense[{LibraryName}](null): Can't remove null/empty license key.", ConsoleColor.DarkYellow);
                return;
            }
            var path = GetFilename(key, packageName);

            // A missing file is logged and treated as nothing to remove.
            if (!File.Exists(path))
            {
                Logger.Log($"IronWorker.License.RemoveLicense :: Can't remove non-existing file {path}\n", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(path);
                Logger.Log($"IronWorker.License.RemoveLicense :: Removed license location {path}\n", ConsoleColor.DarkYellow);
            }
            catch (Exception e)
            {
                Logger.Log($"IronWorker.License.RemoveLicense :: Error removing file at {path}: {e.Message}\n", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Remove this license.
        /// </summary>
        public void RemoveLicense()
        {
            Logger.Log($"IronWorker.License.RemoveLicense[{LibraryName}]({LicenseFileOrigin})\n", ConsoleColor.DarkYellow);
            // A license that was never loaded or saved has no origin file to delete.
            if (string.IsNullOrEmpty(LicenseFileOrigin))
            {
                Logger.Log($"IronWorker.License.This->RemoveLicense(null): Can't remove a license whose origin file doesn't exist (null/empty license file path).", ConsoleColor.DarkYellow);
                return;
            }

            if (!File.Exists(LicenseFileOrigin))
            {
                Logger.Log($"IronWorker.License.This->RemoveLicense :: Can't remove non-existing license file {LicenseFileOrigin}\n", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(LicenseFileOrigin);
                Logger.Log($"IronWorker.License.This->RemoveLicense :: Removed license file {LicenseFileOrigin}\n", ConsoleColor.DarkYellow);
            }
            catch (Exception e)
            {
                Logger.Log($"IronWorker.License.This->RemoveLicense :: Error removing file at {LicenseFileOrigin}: {e.Message}\n", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Gets the default directory license files are cached in
        /// </summary>
        private static string GetDirectory()
        {
            return DataUtilities.GetDataFolderPath("IronWorkerLicense");
        }

        /// <summary>
        /// Builds the file name for the license
        /// </summary>
        /// <param name="key">The license key</param>
        /// <param name="packageName"></param>
        /// <returns>The file name of the license file.</returns>
        private static string BuildFileName(string? key, string packageName)
        {
            // An empty packageName drops both the prefix and its dot, and a null key becomes an
            // empty segment; the LibraryName and LicenseExt tail is always present.
            return $"{((string.IsNullOrEmpty(packageName)) ? "" : $"{packageName}.")}{key ?? ""}.{LibraryName}.{LicenseExt}";
        }

        /// <summary>
        /// Gets the path and filename for the license
        /// </summary>
        /// <param name="key">The license key</param>
        /// <param name="packageName"></param>
        /// <returns>The final cache path to the license file.</returns>
        private static string GetFilename(string? key, string packageName)
        {
            Logger.Log($"IronWorker.License.GetFilename[{LibraryName}]\n", ConsoleColor.DarkYellow);
            var directory = GetDirectory();
            var fileName = BuildFileName(key, packageName);
            var path = Path.Combine(directory, fileName);
            Logger.Log($"IronWorker.License.GetFilename[{LibraryName}] :: {path}\n", ConsoleColor.DarkYellow);
            return path;
        }

        /// <summary>
        /// Reads a license from a binary file.
        /// </summary>
        /// <param name="file">The full file path and filename</param>
        /// <returns>The license specific validation data</returns>
        private static string? ReadFromBinaryFile(string file)
        {
            Logger.Log($"IronWorker.License.ReadFromBinaryFile[{LibraryName}]\n", ConsoleColor.DarkYellow);
            try
            {
                using (var stream = new FileStream(file, FileMode.Open))
                {
                    // The buffer is sized from the stream length, so the whole file is read in a
                    // single call.
                    var bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, bytes.Length);
                    return DataUtilities.DecryptStringFromBytes(bytes);
                }
            }
            catch (Exception e)
            {
                Logger.Log($"IronWorker.License.ReadFromBinaryFile[~{LibraryName}] Caught error {e.Message} in reading the file. Returning null.", ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// Reads a license from a file.
        /// </summary>
        /// <param name="file">The full file path and filename</param>
        /// <returns>The license specific validation data</returns>
        private static string? ReadFromJsonFile(string file)
        {
            Logger.Log($"IronWorker.License.ReadFromJsonFile[{LibraryName}]\n", ConsoleColor.DarkYellow);
            try
            {
                // Any read error is logged and turns into null instead of an exception.
                return File.ReadAllText(file);
            }
            catch (Exception e)
            {
                Logger.Log($"IronWorker.License.ReadFromJsonFile[~{LibraryName}] Caught error {e.Message} in ReadAllText. Returning null.", ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// Saves the license to a binary file.
        /// </summary>
        /// <param name="data">The license specific validation data</param>
        /// <param name="file">Full file name with path</param>
        private static void WriteToBinaryFile(string data, string file)
        {
            Logger.Log($"IronWorker.License.WriteToBinaryFile :: {file}\n", ConsoleColor.DarkYellow);
            // Cms.ToBytes runs outside the try, so its exceptions reach the caller, while file
            // errors are only logged.
            var bytes = DataUtilities.EncryptStringToBytes(data);
            try
            {
                // FileMode.Create replaces any existing file at this path.
                using (var stream = new FileStream(file, FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    Logger.Log($"IronWorker.License.WriteToBinaryFile :: Info[Wrote license] :: License written for {LibraryName}", ConsoleColor.DarkYellow);
                }
            }
            catch (Exception e)
            {
                Logger.Log($"IronWorker.License.WriteToBinaryFile :: Error writing license to {file}: {e.Message}\n", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Saves the license to a file.
        /// </summary>
        /// <param name="data">The license specific validation data</param>
        /// <param name="file">Full file name with path</param>
        private void WriteToJsonFile(string data, string file)
        {
            try
            {
                // File.WriteAllText overwrites an existing file; write errors are logged and not
                // rethrown.
                File.WriteAllText(file, data);
                Logger.Log($"IronWorker.License.WriteToJsonFile :: Info[Wrote license] :: License written for {LibraryName}", ConsoleColor.DarkYellow);
            }
            catch (Exception e)
            {
                Logger.Log($"IronWorker.License.WriteToJsonFile :: Error writing license to {file}: {e.Message}", ConsoleColor.DarkYellow);
            }
        }
    }
}
