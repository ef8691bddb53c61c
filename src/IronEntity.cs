using IronSoftware;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Base class for file-stored entities with common functionality
    /// </summary>
    /// <typeparam name="T">The derived entity type</typeparam>
    internal abstract class IronEntity<T> where T : IronEntity<T>
    {
        #region File Patterns
        // File patterns
        public static readonly string LicenseFilePattern = "*.ironlickey";
        public static readonly string PackageFilePattern = "*.ironpkg";
        public static readonly string TextFilePattern = "*.ironlickey-txt";
        #endregion

        #region Properties
        /// <summary>
        /// License key
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }
        /// <summary>
        /// Product name
        /// </summary>
        [JsonProperty("ProductName")]
        public string? ProductName { get; set; }

        /// <summary>
        /// Date this entity expires
        /// </summary>
        [JsonProperty("ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Date this entity was last checked
        /// </summary>
        [JsonProperty("LastCheck")]
        public DateTime? LastChecked { get; set; }

        /// <summary>
        /// Checksum
        /// </summary>
        [JsonProperty("Checksum")]
        public string? Checksum { get; set; }

        /// <summary>
        /// Path to the file this instance was loaded from
        /// </summary>
        [JsonIgnore]
        public string? FilePath { get; private set; }

        [JsonIgnore]
        public virtual string FileName { get; set; } = "";
        #endregion

        #region Abstract Properties and Methods

        /// <summary>
        /// Whether this entity is valid
        /// </summary>
        [JsonIgnore]
        public abstract bool IsValid { get; }

        /// <summary>
        /// Compute checksum for this entity
        /// </summary>
        public abstract string ComputeChecksum();

        #endregion

        #region Static Properties

        /// <summary>
        /// Indicates whether this type of entity requires encryption
        /// </summary>
        [JsonIgnore]
        public static bool RequiresEncryption
        {
            get
            {
                var attrs = typeof(T).GetCustomAttributes(typeof(EncryptedFileFormatAttribute), false);
                // Only the attribute declared directly on T counts, because inherit is false. A
                // type without it is stored as plain text.
                return attrs.Length > 0 ? ((EncryptedFileFormatAttribute)attrs.First()).Value : false;
            }
        }

        /// <summary>
        /// Gets the file pattern for this entity type
        /// </summary>
        [JsonIgnore]
        public static string FilePattern
        {
            get
            {
                var attr = typeof(T).GetCustomAttributes(typeof(FilePatternAttribute), false);
                // Without the attribute, the pattern is the type name with every "Iron" removed,
                // so a type named IronLicense yields "License". Renaming the type changes this
                // value, and files saved under the old name are then no longer found.
                return attr.Length > 0 ? ((FilePatternAttribute)attr.First()).FilePattern : typeof(T).Name.Replace("Iron", "");
            }
        }
        #endregion

        #region Computed Properties

        /// <summary>
        /// Whether this entity's expiration date has passed
        /// </summary>
        [JsonIgnore]
        public bool IsExpired
        {
            get
            {
                // A record with no expiration date counts as expired, so LoadFromFile rejects it.
                if (ExpirationDate == null)
                    return true;

                // ExpirationDate is compared against UTC now. A date deserialized as local time is
                // compared as-is, without conversion.
                return ExpirationDate < DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Whether this entity needs to be checked (last check was more than 7 days ago)
        /// </summary>
        [JsonIgnore]
        public virtual bool NeedsCheck
        {
            get
            {
                var now = DateTime.UtcNow;
                var sevenDaysAgo = now.AddDays(-7);

                // A record that has never been checked always needs a check.
                if (LastChecked == null)
                    return true;

                // Exactly seven days ago is not yet stale. Only a check strictly older than that
                // boundary returns true.
                return LastChecked.Value < sevenDaysAgo;
            }
        }

        #endregion

        #region File Location Methods

        /// <summary>
        /// Gets the default location for this entity type
        /// </summary>
        private static string GetDefaultLocation()
        {
            // All entity types share this one common application data folder. RemoveAllFiles
            // clears it for every type at once.
            return IronUtilityHelpers.ApplicationDataCommon("Licenses");
        }

        #endregion

        #region File Operations

        /// <summary>
        /// Loads all entities from the default location
        /// </summary>
        public static List<T> LoadAll()
        {
            Logger.Log($"Loading all {FilePattern}s from default location", ConsoleColor.DarkYellow);

            var directoryPath = GetDefaultLocation();

            if (!Directory.Exists(directoryPath))
            {
                Logger.Log($"Directory {directoryPath} does not exist", ConsoleColor.DarkYellow);
                return new List<T>();
            }


            List<T> entities = new List<T>();

            // Get all matching files
            var files = Directory.GetFiles(directoryPath).Where(f => f.EndsWith($"{FilePattern}-{LicenseFilePattern}")).ToList();

            // Try to load each file
            foreach (var file in files)
            {
                // LoadFromFile already drops missing, unreadable, unparsable and expired files.
                // This loop additionally drops files that are not IsValid, so the logged count of
                // files can be higher than the count loaded.
                var entity = LoadFromFile(file);
                if (entity != null && entity.IsValid)
                {
                    entities.Add(entity);
                }
            }

            Logger.Log($"Loaded {entities.Count} valid {FilePattern}s out of {files.Count} files", ConsoleColor.DarkYellow);

            return entities;
        }

        /// <summary>
        /// Attempts to load an entity by its license key and product name
        /// </summary>
        /// <param name="licenseKey">License key</param>
        /// <param name="productName">Product name</param>
        public static T? Load(string licenseKey, string productName = "")
        {
            Logger.Log($"Loading {FilePattern} from file", ConsoleColor.DarkYellow);
            var filepath = GetInstanceFileLocation(licenseKey, productName);
            // A missing file, a read failure, bad JSON and expiry all arrive here as null. Callers
            // cannot tell these cases apart.
            var entity = LoadFromFile(filepath);

            if (entity == null)
            {
                return null;
            }

            if (!entity.IsValid)
            {
                Logger.Log($"{FilePattern} is not valid, returning null", ConsoleColor.DarkYellow);
                return null;
            }

            Logger.Log($"{FilePattern} loaded successfully", ConsoleColor.DarkYellow);
            return entity;
        }

        /// <summary>
        /// Attempts to load an entity from a file
        /// </summary>
        /// <param name="filepath">Path to file</param>
        public static T? LoadFromFile(string filepath)
        {
            // Check if file exists
            if (!File.Exists(filepath))
            {
                Logger.Log($"{FilePattern} file does not exist", ConsoleColor.DarkYellow);
                return null;
            }

            // Read file contents based on encryption mode
            string? json = RequiresEncryption
                ? ReadEncrypted(filepath)
                : ReadPlainText(filepath);

            // Parse JSON
            IronEntity<T>? entity = Deserialize(json);

            if (entity == null)
            {
                return null;
            }

            if (entity.IsExpired)
            {
                Logger.Log($"{FilePattern} expired, returning null", ConsoleColor.DarkYellow);
                return null;
            }

            // Set the file path
            entity.FilePath = filepath;

            return (T)entity;
        }

        /// <summary>
        /// Deletes every file from the default directory
        /// </summary>
        public static void RemoveAllFiles()
        {
            Logger.Log("Deleting all files from default location", ConsoleColor.DarkYellow);

            var directoryPath = GetDefaultLocation();
            if (!Directory.Exists(directoryPath))
            {
                Logger.Log($"Directory {directoryPath} does not exist", ConsoleColor.DarkYellow);
                return;
            }

            // Get all files
            var files = Directory.GetFiles(directoryPath);

            // Every file in the shared folder is deleted whatever its type. One failure is logged
            // and the loop moves on to the remaining files.
            foreach (var file in files)
            {
                try
                {
                    File.Delete(file);
                    Logger.Log($"Deleted file {file}", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Logger.Log($"Error deleting file {file}: {ex.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Deletes all entity files from the license directory
        /// </summary>
        public static void RemoveAll()
        {
            Logger.Log($"Deleting all {FilePattern} files", ConsoleColor.DarkYellow);

            var directoryPath = GetDefaultLocation();
            if (!Directory.Exists(directoryPath))
            {
                Logger.Log($"Directory {directoryPath} does not exist", ConsoleColor.DarkYellow);
                return;
            }

            // Get all files
            var files = Directory.GetFiles(directoryPath);

            // Delete files with correct pattern
            foreach (var file in files)
            {
                try
                {
                    // The exists check covers files removed by another process after the listing.
                    if (File.Exists(file) && file.EndsWith($"{FilePattern}-{LicenseFilePattern}"))
                    {
                        File.Delete(file);
                        Logger.Log($"Deleted file {file}", ConsoleColor.DarkYellow);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log($"Error deleting file {file}: {ex.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Removes the entity file for a license key and product name
        /// </summary>
        public static void Remove(string? licenseKey, string productName = "")
        {
            Logger.Log($"Removing {FilePattern} by license key", ConsoleColor.DarkYellow);

            // A null or empty key is rejected here, although GetInstanceFileName would have mapped
            // a null key to "unknown".
            if (string.IsNullOrEmpty(licenseKey))
            {
                Logger.Log($"Invalid key for {FilePattern}, removal cancelled", ConsoleColor.DarkYellow);
                return;
            }
            var filepath = GetInstanceFileLocation(licenseKey, productName);

            if (!File.Exists(filepath))
            {
                Logger.Log($"File {filepath} does not exist", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(filepath);
                Logger.Log($"Deleted file {filepath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"Error deleting file {filepath}: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Removes the entity file
        /// </summary>
        public void Remove()
        {
            Logger.Log($"Removing {FilePattern} from file {FilePath}", ConsoleColor.DarkYellow);

            // An instance that was never loaded or saved has no FilePath, so there is nothing to
            // delete.
            if (string.IsNullOrEmpty(FilePath))
            {
                Logger.Log($"File path is empty, removal cancelled", ConsoleColor.DarkYellow);
                return;
            }

            if (!File.Exists(FilePath))
            {
                Logger.Log($"File {FilePath} does not exist", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(FilePath);
                Logger.Log($"Deleted file {FilePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"Error deleting file {FilePath}: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }
        #endregion

        #region JSON Utilities

        /// <summary>
        /// Deserializes JSON content to an entity
        /// </summary>
        /// <param name="json">JSON content</param>
        public static T? Deserialize(string? json)
        {
            Logger.Log($"Deserializing {FilePattern}", ConsoleColor.DarkYellow);

            if (json == null)
            {
                Logger.Log($"Error converting {FilePattern}: no content", ConsoleColor.DarkYellow);
                return null;
            }

            try
            {
                // DeserializeObject can return null for JSON "null". Parse errors are logged and
                // also give null, never an exception.
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                Logger.Log($"Error converting {FilePattern}: {ex.Message}", ConsoleColor.DarkYellow);
            }

            return null;
        }

        public string Serialize()
        {
            Logger.Log($"Serializing {FilePattern} to JSON", ConsoleColor.DarkYellow);
            // Properties marked JsonIgnore, including FilePath and FileName, are left out of the
            // output. A reload therefore gets FilePath from LoadFromFile instead.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        public void Save()
        {
            Logger.Log($"Saving {FilePattern} to disk", ConsoleColor.DarkYellow);

            // Save throws here instead of writing a file whose name has no product prefix.
            if (string.IsNullOrEmpty(ProductName))
            {
                Logger.Log($"Product name is empty for {FilePattern}, cannot save to disk", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"Product name is empty for {FilePattern}. Cannot save to disk.");
            }
            // ProductName goes in the key position and FileName in the product position. The
            // resulting path is what Load and Remove must rebuild to find this file again.
            var filepath = GetInstanceFileLocation(ProductName, FileName);

            Save(filepath);
        }

        public void Save(string filepath)
        {
            Logger.Log($"Saving {FilePattern} to file", ConsoleColor.DarkYellow);

            // The overload with an explicit path enforces the same ProductName rule.
            if (string.IsNullOrEmpty(ProductName))
            {
                Logger.Log($"Product name is null or empty, cannot save to disk", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"ProductName is empty. Cannot save {FilePattern} to disk.");
            }

            // LastChecked is stamped before the checksum is computed, so a checksum that covers
            // LastChecked matches the value that is written. Saving therefore also resets the
            // seven-day NeedsCheck window.
            LastChecked = DateTime.UtcNow;

            // The checksum has to be assigned before Serialize, because the serialized JSON
            // carries the Checksum property into the file.
            Checksum = ComputeChecksum();
            string jsonContent = Serialize();

            // The write mode must match the read mode in LoadFromFile, since both come from
            // RequiresEncryption.
            if (RequiresEncryption)
            {
                WriteEncrypted(filepath, jsonContent);
            }
            else
            {
                // Write failures are logged inside these helpers and not rethrown, yet FilePath is
                // still updated below.
                WritePlainText(filepath, jsonContent);
            }

            // Update file path
            FilePath = filepath;
        }
        #endregion

        #region Path Utilities

        /// <summary>
        /// Gets a file name for a license key and product name
        /// </summary>
        private static string GetInstanceFileName(string? licenseKey, string productName)
        {
            // The name is "[productName-]key-FilePattern-" followed by LicenseFilePattern as
            // written, asterisk included. For example, product "Scraper", key "ABC" and
            // FilePattern "License" give "Scraper-ABC-License-*.ironlickey". A null key becomes
            // "unknown", and an empty product name drops the prefix and its dash.
            return $"{(string.IsNullOrEmpty(productName) ? "" : $"{productName}-")}" +
                $"{licenseKey ?? "unknown"}-{FilePattern}-{LicenseFilePattern}";
        }

        /// <summary>
        /// Gets a file path for a license key and product name
        /// </summary>
        private static string GetInstanceFileLocation(string? licenseKey, string productName)
        {
            Logger.Log($"Getting file path for {FilePattern}", ConsoleColor.DarkYellow);

            var directoryPath = GetDefaultLocation();
            var fileName = GetInstanceFileName(licenseKey, productName);
            var filepath = Path.Combine(directoryPath, fileName);

            Logger.Log($"{FilePattern} file path: {filepath}", ConsoleColor.DarkYellow);
            return filepath;
        }
        #endregion

        #region Encryption & File I/O

        /// <summary>
        /// Reads plain text from a file
        /// </summary>
        /// <param name="filepath">File path</param>
        private static string? ReadPlainText(string filepath)
        {
            Logger.Log($"Reading {FilePattern} file as plain text", ConsoleColor.DarkYellow);

            try
            {
                return File.ReadAllText(filepath);
            }
            catch (Exception ex)
            {
                Logger.Log($"Error reading {FilePattern} file: {ex.Message}, consider whether the file is encrypted", ConsoleColor.DarkYellow);
            }

            return null;
        }

        /// <summary>
        /// Decrypts and reads encrypted contents from a file
        /// </summary>
        /// <param name="filepath">Encrypted file path</param>
        private static string? ReadEncrypted(string filepath)
        {
            Logger.Log($"Reading encrypted {FilePattern} file", ConsoleColor.DarkYellow);

            try
            {
                // Read encrypted data
                using FileStream fs = new FileStream(filepath, FileMode.Open);
                // The whole file is buffered in memory using the stream's length at the time it is
                // opened.
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);

                // Decrypt
                return IronUtilityHelpers.DecryptAES256Base64String(data);

            }
            catch (Exception ex)
            {
                Logger.Log($"Error reading encrypted {FilePattern} file: {ex.Message}", ConsoleColor.DarkYellow);
            }

            return null;
        }

        /// <summary>
        /// Writes unencrypted text to a file
        /// </summary>
        /// <param name="filepath">File path</param>
        /// <param name="text">Text content</param>
        private void WritePlainText(string filepath, string text)
        {
            try
            {
                // WriteAllText overwrites the whole file each time.
                File.WriteAllText(filepath, text);
                Logger.Log($"Saved {FilePattern} to {filepath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"Error writing to file {filepath}: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Encrypts and writes content to a file
        /// </summary>
        /// <param name="filepath">File path</param>
        /// <param name="text">Text content to encrypt</param>
        private static void WriteEncrypted(string filepath, string text)
        {
            Logger.Log($"Writing encrypted data to file {filepath}", ConsoleColor.DarkYellow);
            // Encryption runs outside the try, so an exception from it reaches the caller, unlike
            // a write error.
            var data = IronUtilityHelpers.EncryptAES256String(text);
            try
            {
                using FileStream stream = new FileStream(filepath, FileMode.Create);
                stream.Write(data, 0, data.Length);
                Logger.Log($"Saved encrypted {FilePattern}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"Error writing encrypted data to file {filepath}: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }
        #endregion
    }
}
