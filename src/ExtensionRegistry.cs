/*
 * Keeps per-product license or config records as JSON files in a data folder under the current
 * working directory, using the derived type T to supply the product name and the storage mode.
 * Every file name is built by GetFilePath from a key, an optional version and ProductName. Saving
 * stamps LastCheck and Checksum and serializes. The JSON is then written as plain text or passed
 * through DataUtilities encryption when T carries the locked attribute, and loading reverses that
 * path. Loads drop expired records, and the directory-wide loaders also drop invalid ones.
 * FilePath remembers where an instance was last loaded or saved, so DeletePreviousFile can remove
 * it later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// The self-referencing constraint lets the static members act on the concrete subclass:
    /// attribute lookups, ProductName and JsonConvert all use typeof(T) and not the base class.
    /// </summary>
    internal abstract class ExtensionRegistry<T> where T : ExtensionRegistry<T>
    {
        public static readonly string FileExtension;
        public static readonly string ProductNameAttribute;
        public static readonly string ExtensionDefensiveLockedAttribute;

        [JsonIgnore]
        public abstract bool IsValid { get; }

        public abstract string ComputeSHA1();

        /// <summary>
        /// A null ExpirationDate makes the lifted comparison false, so a record with no expiration
        /// date never counts as expired.
        /// </summary>
        [JsonIgnore]
        public bool IsExpired => ExpirationDate < DateTime.UtcNow;

        [JsonIgnore]
        public virtual bool CacheExpired
        {
            get
            {
                var cacheAge = TimeSpan.FromDays(7);
                var now = DateTime.UtcNow;

                return LastCheck < now - cacheAge;
            }
        }

        [JsonProperty(PropertyName = "LicenseKey")]
        public string? LicenseKey { get; set; }

        /// <summary>
        /// Holds the persisted "ProductName" JSON value. It is separate from the static
        /// ProductName, which comes from T's attribute or T's type name.
        /// </summary>
        [JsonProperty(PropertyName = "ProductName")]
        public string? StoredProductName { get; set; }

        [JsonProperty(PropertyName = "ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [JsonProperty(PropertyName = "LastCheck")]
        public DateTime? LastCheck { get; set; }

        [JsonProperty(PropertyName = "Checksum")]
        public string? Checksum { get; set; }

        /// <summary>
        /// Not serialized; it is set by LoadFromFile and SaveToFilePath so that DeletePreviousFile
        /// knows which file belongs to this instance.
        /// </summary>
        [JsonIgnore]
        public string? FilePath { get; private set; }

        [JsonIgnore]
        public virtual string VersionRestriction { get; set; } = "";

        [JsonIgnore]
        public static bool IsExtensionDefensiveLocked
        {
            get
            {
                var attributes = typeof(T).GetCustomAttributes(typeof(ExtensionDefensiveLockedAttribute), false);
                return attributes.Length > 0 && ((ExtensionDefensiveLockedAttribute)attributes.First()).IsEnabled;
            }
        }

        [JsonIgnore]
        public static string ProductName
        {
            get
            {
                var attributes = typeof(T).GetCustomAttributes(typeof(ProductNameAttribute), false);
                return attributes.Length == 0
                    ? typeof(T).Name.Replace("Registry", "") // Use this as a product name if no attribute is present
                    : ((ProductNameAttribute)attributes.First()).ProductID;
            }
        }

        protected ExtensionRegistry()
        {
        }

        /// <summary>
        /// Runs once for each closed generic type T, and it is the only place that assigns
        /// FileExtension.
        /// </summary>
        static ExtensionRegistry()
        {
            FileExtension = ".dat";
        }

        /// <summary>
        /// Returns an empty list when the directory is missing. Otherwise it loads each file whose
        /// name ends with the product suffix and keeps only the non-null, valid results. Files that
        /// fail to read, fail to parse or have expired are skipped silently through LoadFromFile
        /// returning null.
        /// </summary>
        public static List<T> LoadAllFromLicenseDirectory()
        {
            Logger.Log($"Loading all {ProductName} from License Directory", ConsoleColor.DarkYellow);

            string licenseDirectory = GetLicenseDirectory();

            if (!Directory.Exists(licenseDirectory))
            {
                Logger.Log(
                    $"License directory does not exist: {licenseDirectory}. Returning an empty list.",
                    ConsoleColor.DarkYellow);

                return new List<T>();
            }

            var licenses = new List<T>();
            // The suffix is ProductName + "." + FileExtension. Since FileExtension already starts
            // with a dot, for product "Foo" this matches names ending in "Foo..dat", the same form
            // GetVersionedFileName produces.
            var files = Directory.GetFiles(licenseDirectory)
                .Where(s => s.EndsWith(ProductName + "." + FileExtension))
                .ToList();

            foreach (string file in files)
            {
                T? licensePlugin = LoadFromFile(file);

                if (licensePlugin != null && licensePlugin.IsValid)
                {
                    licenses.Add(licensePlugin);
                }
            }

            Logger.Log(
                $"Found {licenses.Count} license(s) of {ProductName} from License Directory." + $" Out of {files.Count} possibilities.",
                ConsoleColor.DarkYellow);

            return licenses;
        }

        /// <summary>
        /// The fileName argument is passed on as the version prefix, not as a whole file name. For
        /// example, key "ABC" with fileName "2" points at "2.ABC.Foo..dat". Unlike LoadFromFile
        /// alone, this also rejects records whose IsValid is false.
        /// </summary>
        public static T? LoadLicense(string? key, string? fileName = "")
        {
            Logger.Log($"Attempting to load a local {ProductName} from the License Directory using its LicenseKey",
                ConsoleColor.DarkYellow);

            string filePath = GetFilePath(key, fileName);

            T? licensePlugin = LoadFromFile(filePath);

            if (licensePlugin == null)
            {
                return null;
            }

            if (!licensePlugin.IsValid)
            {
                Logger.Log(
                    $"Local {ProductName} is not valid and cannot be used.",
                    ConsoleColor.DarkYellow);

                return null;
            }

            Logger.Log($"Local {ProductName} loaded successfully from a local file", ConsoleColor.DarkYellow);
            return licensePlugin;
        }

        /// <summary>
        /// The path is built with StoredProductName in the key slot and VersionRestriction as the
        /// prefix. It throws when StoredProductName is empty, before any path is built.
        /// </summary>
        public void SaveLicenseToLicenseDirectoryOrContractedLocation()
        {
            Logger.Log(
                $"Preparing to save {ProductName} to the License Directory",
                ConsoleColor.DarkYellow);
            if (string.IsNullOrEmpty(StoredProductName))
            {
                Logger.Log($"Product name is not set. Cannot save {ProductName}.", ConsoleColor.DarkYellow);

                throw new InvalidOperationException($"Product name is not set. Cannot save {ProductName}.");
            }

            string filePath = GetFilePath(StoredProductName, VersionRestriction);
            SaveToFilePath(filePath);
        }

        public void SaveToFilePath(string filePath)
        {
            Logger.Log(
                $"Saving {ProductName} to file path: {filePath}",
                ConsoleColor.DarkYellow);

            if (string.IsNullOrEmpty(StoredProductName))
            {
                Logger.Log("Product name is not set. Cannot save the file.", ConsoleColor.DarkYellow);

                throw new InvalidOperationException($"Product name is not set. Cannot save {ProductName}.");
            }

            // LastCheck is updated before ComputeSHA1 runs and before serialization, so both the
            // checksum call and the written JSON see the new timestamp.
            LastCheck = DateTime.UtcNow;
            Checksum = ComputeSHA1();

            string jsonString = Serialize();

            // Both branches set FilePath even if the write fails, because the write helpers log
            // errors and do not throw.
            if (IsExtensionDefensiveLocked)
            {
                SaveToSecuredFile(jsonString, filePath);
                FilePath = filePath;
                return;
            }

            SaveConfigToFileOrContractedLocation(jsonString, filePath);
            FilePath = filePath;
        }

        /// <summary>
        /// Returns null for a missing file, unreadable data, failed parsing or an expired record.
        /// IsValid is not checked here, so callers that need it must test it themselves.
        /// </summary>
        public static T? LoadFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Logger.Log($"Could not find a stored {ProductName} at the specified file path.", ConsoleColor.DarkYellow);

                return null;
            }

            // The storage mode is chosen from T's attribute at load time. A file written under the
            // other mode then fails to read or parse and ends up as null.
            string? data = IsExtensionDefensiveLocked
                ? GetLicenseOrConfigFromSecuredFile(filePath)
                : GetLicenseOrConfigFromFile(filePath);

            var license = Deserialize(data);

            if (license == null)
            {
                return null;
            }

            if (license.IsExpired)
            {
                Logger.Log(
                    $"Could not use the stored {ProductName} because it has expired.",
                    ConsoleColor.DarkYellow);

                return null;
            }

            // Setting FilePath here lets a later DeletePreviousFile remove the exact file this
            // instance came from.
            license.FilePath = filePath;
            return license;
        }

        /// <summary>
        /// Null input and parse exceptions both give null, and the exception is only logged.
        /// JsonConvert also returns null for the JSON text "null".
        /// </summary>
        public static T? Deserialize(string? data)
        {
            Logger.Log($"Deserializing {ProductName} object from JSON", ConsoleColor.DarkYellow);

            if (data == null)
            {
                Logger.Log($"Exception encountered while Deserializing {ProductName}: no data was provided.",
                    ConsoleColor.DarkYellow);

                return null;
            }

            try
            {
                var license = JsonConvert.DeserializeObject<T>(data);
                return license;
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Exception encountered while Deserializing {ProductName}: {ex.Message}",
                    ConsoleColor.DarkYellow);
            }

            return null;
        }

        public string Serialize()
        {
            Logger.Log($"Serializing {ProductName} object to JSON", ConsoleColor.DarkYellow);

            // Serializes the runtime object, so properties defined on the derived class are
            // included, while JsonIgnore members are left out. Formatting.None gives single-line
            // JSON.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        /// <summary>
        /// Deletes every file in the data folder, not only files of this product. Each deletion has
        /// its own try/catch, so one locked file does not stop the rest.
        /// </summary>
        public static void DeleteAll()
        {
            Logger.Log("Deleting all files in the License Directory.",
                ConsoleColor.DarkYellow);

            string licenseDirectory = GetLicenseDirectory();

            if (!Directory.Exists(licenseDirectory))
            {
                Logger.Log($"License directory does not exist: {licenseDirectory}. No license to delete.",
                    ConsoleColor.DarkYellow);

                return;
            }

            var files = Directory.GetFiles(licenseDirectory);

            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                    Logger.Log($"Deleted file: {file}", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Logger.Log(
                        $"Exception encountered while attempting to delete file {file}: {ex.Message}",
                        ConsoleColor.DarkYellow);
                }
            }
        }

        public static void DeleteAllOfProduct()
        {
            Logger.Log($"Deleting all files of the product registry: {ProductName}",
                ConsoleColor.DarkYellow);

            string licenseDirectory = GetLicenseDirectory();

            if (!Directory.Exists(licenseDirectory))
            {
                Logger.Log($"License directory does not exist: {licenseDirectory}. No license to delete.",
                    ConsoleColor.DarkYellow);

                return;
            }

            var files = Directory.GetFiles(licenseDirectory);

            foreach (string file in files)
            {
                try
                {
                    // The extra File.Exists check skips entries that have disappeared since the
                    // directory listing, and the suffix test limits deletion to this product's
                    // files.
                    if (!File.Exists(file) || !file.EndsWith(ProductName + "." + FileExtension))
                    {
                        continue;
                    }

                    File.Delete(file);
                    Logger.Log($"Deleted file of product type: {file}", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Logger.Log(
                        $"Exception encountered while attempting to delete file {file}: {ex.Message}",
                        ConsoleColor.DarkYellow);
                }
            }
        }

        public static void DeleteByKey(string? licenseKey, string version = "")
        {
            Logger.Log(
                $"DeleteByKey for {ProductName}",
                ConsoleColor.DarkYellow);

            // A null or empty key returns early. Without this check, the path would resolve to a
            // file named only by the version and product suffix.
            if (string.IsNullOrEmpty(licenseKey))
            {
                Logger.Log($"License key is not set. Cannot delete {ProductName}.", ConsoleColor.DarkYellow);

                return;
            }

            string filePath = GetFilePath(licenseKey, version);

            if (!File.Exists(filePath))
            {
                Logger.Log($"Could not find a file at path: {filePath}. No file to delete.",
                    ConsoleColor.DarkYellow);

                return;
            }

            try
            {
                File.Delete(filePath);
                Logger.Log($"Deleted file: {filePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Error occurred while deleting file {filePath}: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        public void DeletePreviousFile()
        {
            Logger.Log(
                $"Deleting {ProductName} file: {FilePath}", ConsoleColor.DarkYellow);

            // FilePath is null until this instance has been loaded or saved, so a new, unsaved
            // instance deletes nothing.
            if (string.IsNullOrEmpty(FilePath))
            {
                Logger.Log("No file path is provided. Cannot delete the file.", ConsoleColor.DarkYellow);

                return;
            }

            if (!File.Exists(FilePath))
            {
                Logger.Log($"File {FilePath} does not exist. No file to delete.", ConsoleColor.DarkYellow);

                return;
            }

            try
            {
                File.Delete(FilePath);
                Logger.Log($"Deleted file: {FilePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Error occurred while deleting file {FilePath}: {ex.Message}",
                    ConsoleColor.DarkYellow);
            }
        }


        private static string GetLicenseDirectory()
        {
            // The folder is resolved from the current working directory on every call, so changing
            // the working directory changes where records are read and written.
            return DataUtilities.GetDataFolderPath(Directory.GetCurrentDirectory());
        }

        /// <summary>
        /// An empty version adds no prefix. For example, key "ABC", version "2" and product "Foo"
        /// give "2.ABC.Foo..dat", and with no version they give "ABC.Foo..dat".
        /// </summary>
        private static string GetVersionedFileName(string? key, string? version)
        {
            var pluginVersion = string.IsNullOrEmpty(version) ? "" : version + ".";
            return $"{pluginVersion}{key}.{ProductName}.{FileExtension}";
        }

        private static string GetFilePath(string? licenseKey, string? version)
        {
            Logger.Log($"Getting file path for {ProductName}",
                ConsoleColor.DarkYellow);

            var directory = GetLicenseDirectory();

            var fileName = GetVersionedFileName(licenseKey, version);

            string result = Path.Combine(directory, fileName);

            Logger.Log($"{ProductName} file path: {result}", ConsoleColor.DarkYellow);

            return result;
        }

        private static string? GetLicenseOrConfigFromSecuredFile(string filePath)
        {
            Logger.Log($"Reading {ProductName} from secured file", ConsoleColor.DarkYellow);

            try
            {
                // The whole file is read into one buffer sized to the stream length with a single
                // Read call, then handed to DataUtilities for decoding. Any exception in reading
                // or decoding is logged and turns into a null result.
                using (var fileStream = new FileStream(filePath, FileMode.Open))
                {
                    var buffer = new byte[fileStream.Length];
                    _ = fileStream.Read(buffer, 0, buffer.Length);
                    string data = DataUtilities.DecryptStringFromBytes(buffer);
                    return data;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Exception encountered while reading and decompressing {ProductName} file: {ex.Message}",
                    ConsoleColor.DarkYellow);
            }

            return null;
        }

        private static string? GetLicenseOrConfigFromFile(string filePath)
        {
            Logger.Log(
                $"Reading {ProductName} from file",
                ConsoleColor.DarkYellow);

            try
            {
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Exception encountered while reading {ProductName} file: {ex.Message}",
                    ConsoleColor.DarkYellow);
            }

            return null;
        }

        private void SaveConfigToFileOrContractedLocation(string data, string path)
        {
            try
            {
                // WriteAllText replaces any existing file at the path, and write errors are logged
                // without being rethrown.
                File.WriteAllText(path, data);
                Logger.Log(
                    $"Saved the {ProductName} to authentication file.",
                    ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Error occurred while writing to file {path}: {ex.Message}",
                    ConsoleColor.DarkYellow);
            }
        }

        private static void SaveToSecuredFile(string data, string path)
        {
            Logger.Log($"Saving data to secured file: {path}", ConsoleColor.DarkYellow);

            // The encryption call is outside the try block, so an exception from DataUtilities
            // reaches the caller. Only stream errors are caught, and FileMode.Create overwrites an
            // existing file.
            byte[] compressedData = DataUtilities.EncryptStringToBytes(data);
            try
            {
                using (var fileStream = new FileStream(path, FileMode.Create))
                {
                    fileStream.Write(compressedData, 0, compressedData.Length);
                    Logger.Log($"Written {ProductName} data to secured file", ConsoleColor.DarkYellow);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    $"Error occurred while writing to secured file {path}: {ex.Message}",
                    ConsoleColor.DarkYellow);
            }
        }
    }
}
